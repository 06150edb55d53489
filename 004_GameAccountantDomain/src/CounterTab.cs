namespace GameAccountant.Domain;

/// <summary>
/// Which stat tab a counter belongs to.
/// </summary>
public static class CounterTab
{
    public const string Combat = "Combat";

    public const string Health = "Health";

    public const string AtEase = "AtEase";

    /// <summary>
    /// Not a tab of its own: it stands for showing every tab at once.
    /// </summary>
    public const string All = "All";
}

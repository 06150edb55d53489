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

    /// <summary>The tabs a counter can be put on, in the order pickers list them.</summary>
    public static IReadOnlyList<string> Choices { get; } = [Combat, Health, AtEase, All];

    /// <summary>A tab's name as people read it: "At ease" for AtEase; an unknown key is shown as it is.</summary>
    public static string Name(string key) => key == AtEase ? "At ease" : key;
}

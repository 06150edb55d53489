namespace GameAccountant.Domain;

/// <summary>
/// How a roll part's repeats are totalled.
/// </summary>
public static class RepeatMode
{
    public const string Combined = "Combined";

    /// <summary>
    /// Separate keeps one result per repeat rather than a single sum.
    /// </summary>
    public const string Separate = "Separate";
}

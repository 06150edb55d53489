namespace GameAccountant.Domain;

/// <summary>
/// What a roll part says about its critical damage.
/// </summary>
public static class CritRule
{
    public const string None = "None";

    public const string DoubleDice = "DoubleDice";

    /// <summary>
    /// Extra counts on a critical only and is not doubled.
    /// </summary>
    public const string Extra = "Extra";
}

namespace GameAccountant.Domain;

/// <summary>
/// The parts of a turn a character's favored actions may sit in.
/// </summary>
public static class ActionGroup
{
    public const string MainWeapon = "MainWeapon";

    public const string MainOther = "MainOther";

    public const string Option = "Option";

    public const string Bonus = "Bonus";

    public const string Free = "Free";

    /// <summary>
    /// Also the group a known spell's roll definition can sit in.
    /// </summary>
    public const string Spell = "Spell";
}

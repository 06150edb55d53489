namespace GameAccountant.Domain;

/// <summary>
/// The kinds of roll part.
/// </summary>
public static class RollPartKind
{
    public const string Attack = "Attack";

    public const string Damage = "Damage";

    /// <summary>
    /// A Wrap part is kept apart from the attack, damage, save and effect kinds.
    /// </summary>
    public const string Wrap = "Wrap";

    public const string Save = "Save";

    public const string Effect = "Effect";
}

namespace GameAccountant.Domain;
/// <summary>
/// Single source of truth for the six D&D 5e ability three-letter codes and their
/// long-form names, for use anywhere a hardcoded "Str"/"Dex"/... string would appear.
/// </summary>
public static class Ability
{
    /// <summary>The six canonical ability codes in standard order.</summary>
    public static readonly string[] All = { Strength, Dexterity, Constitution, Intelligence, Wisdom, Charisma };

    /// <summary>
    /// The All array above can list these before their declarations because they are compile-time
    /// constants. Name matches codes case-sensitively, so "str" or "STR" falls through and is
    /// returned unchanged.
    /// </summary>
    public const string Strength = "Str";
    public const string Dexterity = "Dex";
    public const string Constitution = "Con";
    public const string Intelligence = "Int";
    public const string Wisdom = "Wis";
    public const string Charisma = "Cha";

    /// <summary>Long-form label for the ability, or the code itself if unrecognised.</summary>
    public static string Name(string ability) => ability switch
    {
        Strength => "Strength",
        Dexterity => "Dexterity",
        Constitution => "Constitution",
        Intelligence => "Intelligence",
        Wisdom => "Wisdom",
        Charisma => "Charisma",
        _ => ability,
    };
}

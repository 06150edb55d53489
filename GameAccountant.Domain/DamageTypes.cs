namespace GameAccountant.Domain;

/// <summary>
/// The thirteen SRD damage types a roll part can name.
/// </summary>
public static class DamageTypes
{
    /// <summary>The damage types in alphabetical order, as the part editor lists them.</summary>
    public static readonly string[] All =
    {
        "Acid", "Bludgeoning", "Cold", "Fire", "Force", "Lightning", "Necrotic",
        "Piercing", "Poison", "Psychic", "Radiant", "Slashing", "Thunder",
    };
}

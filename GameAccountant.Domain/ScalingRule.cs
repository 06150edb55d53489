/*
 * Holds string constants for scaling rules, each value spelled exactly like its constant's name.
 */
namespace GameAccountant.Domain;

public static class ScalingRule
{
    /// <summary>
    /// None is an ordinary text value, not null or an empty string.
    /// </summary>
    public const string None = "None";
    public const string SlotLevel = "SlotLevel";
    public const string CharacterLevel = "CharacterLevel";
    public const string ProficiencyBonus = "ProficiencyBonus";
    public const string ActorValue = "ActorValue";
}

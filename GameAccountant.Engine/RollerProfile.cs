namespace GameAccountant.Engine;

/// <summary>
/// A roller's combat profile: the name and level, plus optional overrides for proficiency, the
/// critical range, and the spellcasting ability.
/// </summary>
public sealed record RollerProfile(string Name, int Level, int ProficiencyBonusOverride = 0, int CriticalOn = 0,
    string SpellcastingAbility = "");

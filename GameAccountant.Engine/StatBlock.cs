namespace GameAccountant.Engine;

using GameAccountant.Domain;

/// <summary>
/// The arithmetic every roll shares: ability modifiers, proficiency, criticals, and the "+N"
/// strings the message lines are built from.
/// </summary>
public static class StatBlock
{
    /// <summary>
    /// Missing or non-positive scores fall back to 10, which gives a modifier of zero.
    /// </summary>
    private const int DefaultScore = 10;

    public static int Score(IStatSource stats, string ability)
        => stats.Score(ability) is { } score && score > 0 ? score : DefaultScore;

    /// <summary>SRD rounding - 8…9 is -1, 7 is -2. Deliberately not <c>integer division</c>.</summary>
    public static int Modifier(IStatSource stats, string ability)
        => (int)Math.Floor((Score(stats, ability) - DefaultScore) / 2.0);

    /// <summary>
    /// Any non-zero override wins, including a negative one; otherwise level 1–4 gives 2, 5–8 gives
    /// 3, 17 and up gives 6, and level 0 or below counts as 1.
    /// </summary>
    public static int ProficiencyBonus(RollerProfile roller)
        => roller.ProficiencyBonusOverride != 0
            ? roller.ProficiencyBonusOverride
            : 2 + (Math.Max(roller.Level, 1) - 1) / 4;

    /// <summary>
    /// Out-of-range values fall back to a natural 20 only.
    /// </summary>
    public static int CriticalOn(RollerProfile roller)
        => roller.CriticalOn is >= 2 and <= 20 ? roller.CriticalOn : 20;

    public static bool IsSaveProficient(IStatSource stats, string ability)
        => stats.IsSaveProficient(ability);

    public static int SaveBonus(IStatSource stats, RollerProfile roller, string ability)
        => Modifier(stats, ability) + (stats.IsSaveProficient(ability) ? ProficiencyBonus(roller) : 0);

    public static int SkillBonus(IStatSource stats, RollerProfile roller, string skill)
    {
        var bonus = ProficiencyBonus(roller);

        // Expertise adds proficiency a second time, and is added even when the skill is not marked
        // proficient.
        return Modifier(stats, Domain.Skill.GoverningAbility(skill))
            + (stats.IsSkillProficient(skill) ? bonus : 0)
            + (stats.HasSkillExpertise(skill) ? bonus : 0);
    }

    /// <summary>
    /// Your own spellcasting ability - the one your attack bonus and save DC read - or <c>null</c>
    /// when the sheet has not said.
    /// </summary>
    public static string? SpellcastingAbility(RollerProfile roller)
        => string.IsNullOrWhiteSpace(roller.SpellcastingAbility) ? null : roller.SpellcastingAbility.Trim();

    /// <summary>
    /// Proficiency plus your own casting ability. Zero when the ability is unknown - staying quiet
    /// beats printing a bonus for somebody else's spellcasting.
    /// </summary>
    public static int SpellAttackBonus(IStatSource stats, RollerProfile roller)
    {
        var ability = SpellcastingAbility(roller);
        // The override from ProficiencyBonus applies here too, so an overridden bonus also moves
        // the attack bonus.
        return ability is null ? 0 : ProficiencyBonus(roller) + Modifier(stats, ability);
    }

    /// <summary>Eight plus proficiency plus your own casting ability - the DC of your own save spells. Zero when unknown.</summary>
    public static int SpellSaveDc(IStatSource stats, RollerProfile roller)
    {
        var ability = SpellcastingAbility(roller);
        // For example proficiency 3 and score 16 give 8 + 3 + 3 = 14.
        return ability is null ? 0 : 8 + ProficiencyBonus(roller) + Modifier(stats, ability);
    }

    /// <summary>The "+3" / "-1" a message line carries - a plain number reads as a score, not a bonus.</summary>
    public static string Signed(int value) => value >= 0 ? $"+{value}" : $"{value}";
}

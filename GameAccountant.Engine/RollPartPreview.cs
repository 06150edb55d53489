using System.Globalization;
using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>
/// Builds the dice expression each roll part resolves to: damage, attack, and save.
/// </summary>
public static class RollPartPreview
{
    /// <summary>
    /// The dice for one damage part, tagged with its label so the roll's label appears at the end. A
    /// flat-only root (no dice) gets its label too, so its bonus is identifiable.
    /// </summary>
    public static string BuildDamage(IStatSource stats, RollerProfile roller, RollPart part, bool isCritical, int scaleSteps = 0)
    {
        // The fallback gives tags such as "[Part]", "[Part_Crit]" and "[Part_Bonus]".
        string label = string.IsNullOrWhiteSpace(part.Label) ? "Part" : part.Label;
        // Scaling is applied before the critical doubling, so grown dice are doubled too.
        string dice = SpellScaling.Grow(part.Expression?.Trim() ?? string.Empty, part.ScaleExpression, scaleSteps);
        if (dice.Length > 0)
        {
            // A critical under the DoubleDice rule doubles every die count.
            if (isCritical && part.CritRule == "DoubleDice")
            {
                dice = RollExpression.ScaleDice(dice, 2);
            }
            dice = dice + " " + RollExpression.Tag(label);
        }

        // A critical under the Extra rule adds the part's critical expression, tagged "… Crit" so it stays
        // identifiable.
        if (isCritical && part.CritRule == "Extra" && !string.IsNullOrWhiteSpace(part.CriticalExpression))
        {
            // The extra critical dice are never doubled, even when the expression itself has dice.
            string critTerm = part.CriticalExpression.Trim() + " " + RollExpression.Tag(label + " Crit");
            dice = dice.Length == 0 ? critTerm : dice + " + " + critTerm;
        }

        // Each scaling step adds ScaleFlatBonus once: 2 steps with a bonus of 3 add 6.
        int bonus = Bonus(stats, roller, part) + scaleSteps * part.ScaleFlatBonus;
        if (bonus == 0)
        {
            return dice;
        }

        // A negative bonus is written as "- 5", never "+ -5", so the joined expression stays
        // readable.
        string signedBonus = bonus < 0 ? "- " + (-bonus).ToString(CultureInfo.InvariantCulture) : "+ " + bonus.ToString(CultureInfo.InvariantCulture);
        // With no dice the bonus stands alone under the plain label, e.g. "4 [Part]", and a
        // negative value keeps its sign, e.g. "-2 [Part]".
        return dice.Length == 0
            ? bonus.ToString(CultureInfo.InvariantCulture) + " " + RollExpression.Tag(label)
            : $"{dice} {signedBonus} {RollExpression.Tag(label + " Bonus")}";
    }

    /// <summary>The flat bonus plus the skill, ability, spellcasting, and proficiency modifiers the part asks for.</summary>
    public static int Bonus(IStatSource stats, RollerProfile roller, RollPart part)
    {
        int bonus = part.FlatBonus;
        if (!string.IsNullOrWhiteSpace(part.Skill))
        {
            // A skill part returns early: its ability, spellcasting and proficiency flags are
            // ignored and only the flat bonus is added.
            return bonus + StatBlock.SkillBonus(stats, roller, part.Skill);
        }

        if (part.AddAbilityModifier && !string.IsNullOrWhiteSpace(part.Ability))
        {
            bonus += StatBlock.Modifier(stats, part.Ability);
        }

        if (part.UsesSpellcastingAbilityModifier)
        {
            string? ability = StatBlock.SpellcastingAbility(roller);
            // With no spellcasting ability, the spellcasting modifier is left out instead of
            // failing.
            if (ability is not null)
            {
                bonus += StatBlock.Modifier(stats, ability);
            }
        }

        if (part.AddProficiency)
        {
            bonus += StatBlock.ProficiencyBonus(roller);
        }

        return bonus;
    }

    /// <summary>The attack modifier: a spell-attack part uses spell attack, otherwise it is plain Bonus.</summary>
    public static int AttackBonus(IStatSource stats, RollerProfile roller, RollPart part) =>
        part.UsesSpellAttack ? StatBlock.SpellAttackBonus(stats, roller) + part.FlatBonus : Bonus(stats, roller, part);

    /// <summary>
    /// The dice a part rolls: an attack roll, a save the roller makes, a wrap's expression as written,
    /// or damage grown by <paramref name="slotSteps"/>. <paramref name="lookupValue"/> is passed on to the
    /// scaling step lookup.
    /// </summary>
    public static string Resolve(
        IStatSource stats,
        RollerProfile roller,
        RollPart part,
        bool isCritical = false,
        int slotSteps = 0,
        Func<string, int?>? lookupValue = null) => part.Kind switch
        {
            "Attack" => AttackPipeline.Build(AttackBonus(stats, roller, part), hasAdvantage: false, hasDisadvantage: false, StatBlock.CriticalOn(roller)),
            // A Save part either rolls its save as an attack (SaveMode Make) or yields no dice.
            "Save" => part.SaveMode == "Make"
                ? AttackPipeline.Build(StatBlock.SaveBonus(stats, roller, part.SaveAbility ?? "Dex") + part.FlatBonus, hasAdvantage: false, hasDisadvantage: false, criticalOn: 20)
                : string.Empty,
            "Wrap" => part.Expression?.Trim() ?? string.Empty,
            _ => BuildDamage(stats, roller, part, isCritical, SpellScaling.StepsFor(part, roller.Level, slotSteps, StatBlock.ProficiencyBonus(roller), lookupValue)),
        };
}

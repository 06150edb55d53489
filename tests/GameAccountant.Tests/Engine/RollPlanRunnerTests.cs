using System.Text.RegularExpressions;
using GameAccountant.Domain;
using GameAccountant.Engine;
using Xunit;

namespace GameAccountant.Tests.Engine;

/// <summary>
/// Roll definitions run the way the sheet actions run them: <see cref="RollPlanRunner"/> over a
/// character's stats, its outcome read as the player reads it.
/// </summary>
public class RollPlanRunnerTests
{
    /// <summary>A level 3 fighter: proficiency +2, Str 16 (+3), Dex 14 (+2) with Dex saves proficient.</summary>
    private static readonly RollerProfile Mira = new("Mira", 3);

    private sealed class Sheet : IStatSource
    {
        public int? Score(string ability) => ability switch { "Str" => 16, "Dex" => 14, _ => null };
        public bool IsSaveProficient(string ability) => ability == "Dex";
        public bool IsSkillProficient(string skill) => false;
        public bool HasSkillExpertise(string skill) => false;
    }

    private static readonly HashSet<string> NoConditions = [];

    private static RollDefinition Definition(string label) => new() { Label = label };

    /// <summary>The first whole number after the marker in the outcome's narrative.</summary>
    private static int? Number(string narrative, string marker)
    {
        Match match = Regex.Match(narrative, Regex.Escape(marker) + @"(-?\d+)");
        return match.Success ? int.Parse(match.Groups[1].Value) : null;
    }

    /// <summary>
    /// Attack +5 (Str and proficiency) then 1d8+3 damage on a hit, doubled dice on a critical. Rolled
    /// many times so hits, criticals and fumbles all turn up: each must read right and stay within
    /// what the dice allow.
    /// </summary>
    [Fact]
    public void AttackAndDamage_ReadsHitCriticalAndFumbleWithinTheDice()
    {
        RollPart attack = new() { Kind = RollPartKind.Attack, Label = "Longsword", Ability = "Str", AddAbilityModifier = true, AddProficiency = true };
        RollPart damage = new() { Kind = RollPartKind.Damage, Label = "Slash", Order = 1, Expression = "1d8", Ability = "Str", AddAbilityModifier = true, AppliesWhen = Applicability.OnHit, CritRule = "DoubleDice" };
        // The preview the roll designer shows is the notation the attack rolls.
        Assert.Equal("1d20cs20+5", RollPartPreview.Resolve(new Sheet(), Mira, attack));

        for (int i = 0; i < 300; i++)
        {
            ActionOutcome outcome = RollPlanRunner.Run(Mira, new Sheet(), Definition("Longsword"), [attack, damage], NoConditions);
            string text = outcome.Narrative;
            Assert.StartsWith("Mira uses **Longsword**.", text);
            int? dealt = Number(text, "Damage: **");
            if (text.Contains("**Whiff!**"))
            {
                // Only a natural 1 misses, and damage that needs a hit is then skipped.
                Assert.Null(dealt);
                continue;
            }

            bool critical = text.Contains("***critically***");
            Assert.InRange(Number(text, "hits **AC ")!.Value, critical ? 25 : 7, critical ? 25 : 24);
            Assert.InRange(dealt!.Value, critical ? 5 : 4, critical ? 19 : 11);
        }
    }

    /// <summary>A made Dex save: d20 + 4 against DC 15, and the verdict must agree with the total.</summary>
    [Fact]
    public void MadeSave_AgreesWithTheDc()
    {
        RollPart save = new() { Kind = RollPartKind.Save, SaveMode = SaveMode.Make, SaveAbility = "Dex", SaveDc = 15 };

        string text = RollPlanRunner.Run(Mira, new Sheet(), Definition("Dodge"), [save], NoConditions).Narrative;

        int total = Number(text, "Dexterity saving throw: **")!.Value;
        Assert.InRange(total, 5, 24);
        Assert.Contains(total >= 15 ? "**succeeds**" : "**fails**", text);
    }

    /// <summary>
    /// A wrap "2{{0}}kh1" rolls everything before it twice and keeps the better total, so the
    /// combined roll stays within one pass's range and the dice of the dropped pass stay flagged.
    /// </summary>
    [Fact]
    public void Wrap_RollsTheDamageTwiceAndKeepsTheBetter()
    {
        RollPart[] parts =
        [
            new() { Kind = RollPartKind.Damage, Label = "Bite", Expression = "2d8", FlatBonus = 3 },
            new() { Kind = RollPartKind.Damage, Label = "Venom", Order = 1, Expression = "3d6" },
            new() { Kind = RollPartKind.Wrap, Label = "Luck", Order = 2, Expression = "2{{0}}kh1" },
        ];

        RollPlanResult plan = RollPlanRunner.RunPlan(Mira, new Sheet(), Definition("Bite"), parts, NoConditions, null);
        string text = OutcomeFormatter.Format(plan).Narrative;

        Assert.Null(plan.CombinedError);
        Assert.InRange(Number(text, "Damage: **")!.Value, 8, 37);
        Assert.Equal(5, plan.CombinedRoll!.Values.Count(d => (d.Flags & Dice.DieFlags.Dropped) != 0));
    }

    /// <summary>The roll designer's lint refuses text that is not dice, saying where it went wrong.</summary>
    [Fact]
    public void TryValidate_RefusesMalformedExpressionWithItsMessage()
    {
        Assert.False(RollExpression.TryValidate("1d6 daily", out string error));
        Assert.Contains("1d6 daily", error);
        Assert.True(RollExpression.TryValidate("2d6 [Fire] + 1", out _));
    }

    /// <summary>An accented label becomes an accented tag, which must be stripped before the dice roll.</summary>
    [Fact]
    public void AccentedLabel_StillRolls()
    {
        RollPart part = new() { Kind = RollPartKind.Effect, Label = "Épée", Expression = "1d6", FlatBonus = 2 };

        string text = RollPlanRunner.Run(Mira, new Sheet(), Definition("Épée"), [part], NoConditions).Narrative;

        Assert.DoesNotContain("could not be rolled", text);
        Assert.InRange(Number(text, "Épée: **")!.Value, 3, 8);
    }
}

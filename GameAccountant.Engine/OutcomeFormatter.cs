/*
 * Turns a finished roll plan into an ActionOutcome made of three texts: a narrative, a detail log
 * of the dice, and a summary of short bold figures. Format writes the roller's use line and then
 * walks the plan's parts in order. It hands each applied part, by Part.Kind, to one writer per
 * kind, and every writer appends to the same two builders and summary list. The combined roll is
 * written last, after every part. A kind with no writer of its own falls to the effect writer.
 */
using System.Text;
using Dice;
using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>
/// Writes a finished roll plan as an <see cref="ActionOutcome"/>.
/// </summary>
/// <remarks>
/// <para>
/// The narrative is the part a player reads - "Short sword hits AC 14." - while the detail
/// is the dice behind it. Each part writes its own lines, attack / damage / save apart
/// rather than pooled into one total, and a part that could not roll says so instead.
/// </para>
/// </remarks>
public static class OutcomeFormatter
{
    /// <summary>Formats the roll plan.</summary>
    public static ActionOutcome Format(RollPlanResult plan)
    {
        var narrative = new StringBuilder();
        var detail = new StringBuilder();
        var summary = new List<string>();

        // Every line ends in two spaces, which Markdown reads as a hard line break, so consecutive
        // lines stay apart when rendered.
        narrative.AppendLine($"{plan.Roller.Name} uses **{plan.Definition.Label}**.  ");
        if (!string.IsNullOrWhiteSpace(plan.Definition.Description))
        {
            narrative.AppendLine($"{plan.Definition.Description}  ");
        }

        // The heading is picked once from Definition.Restores and used only by the combined roll,
        // so healing reads "Restores: 7 HP" and harm reads "Damage: 7 HP".
        string heading = plan.Definition.Restores ? "Restores" : "Damage";

        foreach (PartResult result in plan.Parts)
        {
            // A part that was skipped writes nothing at all, not even the reason it was skipped.
            if (!result.Applied)
            {
                continue;
            }

            // These kinds match the keys in RollPartHandlers, and any other kind, "Effect"
            // included, goes to Effect, just as the handler lookup falls back to EffectHandler.
            switch (result.Part.Kind)
            {
                case "Attack":
                    Attack(result, narrative, detail, summary);
                    break;
                case "Damage":
                    Damage(result, narrative, detail, summary);
                    break;
                case "Wrap":
                    Wrap(result, detail);
                    break;
                case "Save":
                    Save(result, narrative, detail, summary);
                    break;
                default:
                    Effect(result, narrative, detail, summary);
                    break;
            }
        }

        // This comes after the loop so the combined total follows the lines of every part that fed
        // into it.
        Combined(plan, heading, narrative, detail, summary);

        // Only the narrative loses its final line break. The summary entries are joined with
        // Markdown line breaks, and the detail is kept as written.
        return new ActionOutcome(
            narrative.ToString().TrimEnd(),
            string.Join("  \n", summary),
            detail.ToString(),
            plan.Definition.Label);
    }

    private static void Attack(PartResult result, StringBuilder narrative, StringBuilder detail, List<string> summary)
    {
        string label = string.IsNullOrWhiteSpace(result.Part.Label) ? "Attack" : result.Part.Label;

        // A forced attack carries no rolls, so it must return before Rolls[0] is read. Critical is
        // checked first because a forced critical is also a hit.
        if (result.Forced)
        {
            string state = result.Critical ? "**critical hit**" : result.Hit == true ? "**hit**" : "**miss**";
            narrative.AppendLine($"{label}: forced {state}.  ");
            detail.AppendLine($"{label}: forced, no dice rolled  ");
            summary.Add("*Forced*");
            return;
        }

        // An attack that was not forced always carries exactly one roll from AttackHandler.
        RollResult roll = result.Rolls[0];
        detail.AppendLine($"{label}: {roll}  ");

        // A fumble is a kept natural 1, as read by AttackPipeline.ReadOutcome. It writes no AC and
        // puts "Fail" in the summary instead of a number.
        if (result.Fumble)
        {
            narrative.AppendLine($"**Whiff!** A natural 1 on the **{label}**.  ");
            summary.Add("***Fail***");
            return;
        }

        string critically = result.Critical ? " ***critically***" : string.Empty;
        // The roll's total, bonus included, is reported as the AC it reaches: a d20 showing 12
        // with +5 reads "hits AC 17". No target AC is compared here.
        narrative.AppendLine($"{label}{critically} hits **AC {roll.Value}**.  ");
        summary.Add(result.Critical ? $"***Crit***  \n**{roll.Value}**" : $"**{roll.Value}**");
    }

    private static void Damage(PartResult result, StringBuilder narrative, StringBuilder detail, List<string> summary)
    {
        // Passes folded into the combined roll are reported by Combined instead. An empty
        // expression means DamageHandler had nothing to roll.
        if (result.ContributedToCombined || result.ResolvedExpression.Length == 0)
        {
            return;
        }

        string label = string.IsNullOrWhiteSpace(result.Part.Label) ? "Damage" : result.Part.Label;
        int repeat = result.Repeat;
        string damageKind = string.IsNullOrWhiteSpace(result.Part.DamageType) ? string.Empty : " " + result.Part.DamageType;

        // This walks the rolls that were actually made, which can be fewer than Repeat when a pass
        // failed. Passes are numbered only when Repeat is above 1, as in "Damage 1: 4" and "Damage
        // 2: 6".
        for (int pass = 0; pass < result.Rolls.Count; pass++)
        {
            string numbered = repeat > 1 ? $" {pass + 1}" : string.Empty;
            narrative.AppendLine($"{label}{numbered}: **{result.Rolls[pass].Value}**{damageKind}  ");
            detail.AppendLine($"{label}{numbered}: {result.Rolls[pass]}  ");
        }

        // On an error the passes already rolled stay listed, but the summary gets no total and the
        // Sources line is skipped.
        if (result.Error is not null)
        {
            narrative.AppendLine($"**{label}** could not be rolled: {result.Error}  ");
            detail.AppendLine($"{label}: {result.ResolvedExpression} - {result.Error}  ");
            return;
        }
        else
        {
            if (repeat > 1)
            {
                narrative.AppendLine($"{label} totals **{result.Total}**.  ");
            }

            summary.Add($"**{result.Total}**");
        }

        // For example "Sources: 1d6+3 × 2".
        detail.AppendLine($"Sources: {result.ResolvedExpression} × {repeat}  ");
    }

    private static void Wrap(PartResult result, StringBuilder detail)
    {
        // A wrap that worked writes nothing here; its expression shows up in the combined roll's
        // Sources line.
        if (result.Error is null)
        {
            return;
        }

        string label = string.IsNullOrWhiteSpace(result.Part.Label) ? "Wrap" : result.Part.Label;
        detail.AppendLine($"{label}: {result.Error}  ");
    }

    private static void Save(PartResult result, StringBuilder narrative, StringBuilder detail, List<string> summary)
    {
        // Dex is the same default ability SaveHandler uses.
        string ability = Ability.Name(result.Part.SaveAbility ?? "Dex");
        int dc = result.SaveDc;

        // Only a made save has a roll behind it. An imposed save just tells the targets what to
        // roll.
        if (result.Part.SaveMode == "Make")
        {
            if (result.Forced)
            {
                string state = result.SaveSucceeded == true ? "**succeeds**" : "**fails**";
                narrative.AppendLine($"{ability} saving throw: forced - {state}.  ");
                detail.AppendLine($"{ability} save: forced, no dice rolled  ");
                summary.Add("*Forced*");
                return;
            }

            RollResult roll = result.Rolls[0];
            detail.AppendLine($"{ability} save: {roll}  ");

            // A DC of 0 means none was set, so SaveHandler left SaveSucceeded null and only the
            // number is shown.
            if (dc == 0)
            {
                narrative.AppendLine($"{ability} saving throw: **{roll.Value}**.  ");
            }
            else
            {
                // With a nonzero DC, SaveHandler always sets SaveSucceeded from the comparison of
                // the roll against the DC.
                string outcome = result.SaveSucceeded == true ? "succeeds" : "fails";
                narrative.AppendLine($"{ability} saving throw: **{roll.Value}** against DC {dc} - **{outcome}**.  ");
            }

            summary.Add($"**{roll.Value}**");
            return;
        }

        // Not made here - the engine says what the targets must roll and leaves the pass
        // or the fail to whoever is at the table.
        string half = result.Part.HalfOnSave ? ", taking half as much on a success" : string.Empty;

        narrative.AppendLine(
            dc == 0
                ? $"Targets make a **{ability}** saving throw{half}. No DC is set.  "
                : $"Targets make a **DC {dc} {ability}** saving throw{half}.  ");

        // An imposed save with no DC adds nothing to the summary.
        if (dc != 0)
        {
            summary.Add($"DC {dc}");
        }
    }

    private static void Effect(PartResult result, StringBuilder narrative, StringBuilder detail, List<string> summary)
    {
        string label = string.IsNullOrWhiteSpace(result.Part.Label) ? "Effect" : result.Part.Label;

        if (result.Error is not null)
        {
            narrative.AppendLine($"**{label}** could not be rolled: {result.Error}  ");
            detail.AppendLine($"{label}: {result.ResolvedExpression} - {result.Error}  ");
            return;
        }

        // A part with an empty expression returns no rolls, so only its label is written.
        if (result.Rolls.Count == 0)
        {
            narrative.AppendLine($"{label}  ");
            return;
        }

        narrative.AppendLine($"{label}: **{result.Rolls[0].Value}**  ");
        detail.AppendLine($"{label}: {result.Rolls[0]}  ");
        summary.Add($"**{result.Rolls[0].Value}**");
    }

    private static void Combined(
        RollPlanResult plan, string heading, StringBuilder narrative, StringBuilder detail, List<string> summary)
    {
        // CombinedRoll is dereferenced with ! only once both checks have passed, so the code
        // expects a roll whenever an expression is set without an error.
        if (plan.CombinedExpression is null)
        {
            return;
        }

        if (plan.CombinedError is not null)
        {
            narrative.AppendLine($"The roll could not be made: {plan.CombinedError}  ");
            detail.AppendLine($"{heading}: {plan.CombinedExpression} - {plan.CombinedError}  ");
            return;
        }

        RollResult roll = plan.CombinedRoll!;
        narrative.AppendLine($"{heading}: **{roll.Value} HP**.  ");
        detail.AppendLine($"{heading}: {roll}  ");
        detail.AppendLine($"Sources: {plan.CombinedExpression}  ");
        summary.Add($"**{roll.Value}**");
    }
}

namespace GameAccountant.Engine;

using System.Text;
using GameAccountant.Domain;

/// <summary>
/// Rolls a definition a great many times and reports what came out.
/// </summary>
public static class RollStatistics
{
    public sealed record Result(
        int Runs, int AttackRolls, int Hits, int Criticals, int Fumbles,
        int SaveRolls, int SavesMade,
        IReadOnlyList<int> Totals,
        string? Error);

    public static Result Run(
        RollerProfile roller, IStatSource stats, RollDefinition definition,
        IReadOnlyList<RollPart> parts, ISet<string> activeConditions,
        int slotSteps, int count, Func<string, int?>? lookupValue = null)
    {
        int attackRolls = 0, hits = 0, criticals = 0, fumbles = 0, saveRolls = 0, savesMade = 0;
        var totals = new List<int>(count);

        for (var run = 0; run < count; run++)
        {
            // Each run gets no scenario, so statistics always reflect honest dice.
            var result = RollPlanRunner.RunPlan(roller, stats, definition, parts, activeConditions, scenario: null, slotSteps, lookupValue);

            // A bad expression fails the same way on every run. Stop rather than report that the
            // build refused the same way a thousand times.
            var error = result.CombinedError ?? result.Parts.FirstOrDefault(p => p.Error is not null)?.Error;
            // The run count reported is the number of runs finished before the failing one, e.g. 0
            // when the first run fails.
            if (error is not null)
                return new Result(run, attackRolls, hits, criticals, fumbles, saveRolls, savesMade, totals, error);

            // The combined roll is where this run's total starts.
            var damage = (int)(result.CombinedRoll?.Value ?? 0);

            foreach (var part in result.Parts)
            {
                if (!part.Applied)
                    continue;

                // Only parts that made an attack carry a hit value; the rates below divide by
                // attack rolls, not by runs.
                if (part.Hit is { } hit)
                {
                    attackRolls++;
                    hits += hit ? 1 : 0;
                    criticals += part.Critical ? 1 : 0;
                    fumbles += part.Fumble ? 1 : 0;
                }

                // Likewise, save rates divide by the number of parts that rolled a save.
                if (part.SaveSucceeded is { } saved)
                {
                    saveRolls++;
                    savesMade += saved ? 1 : 0;
                }

                // Damage a part rolled on its own, not folded into the combined roll, is added
                // here so that nothing is counted twice.
                if (part.Part.Kind == "Damage" && !part.ContributedToCombined && part.Rolls.Count > 0)
                    damage += part.Total;
            }

            // Every run adds one total, even zero, so the mean and median are per run rather than
            // per damaging run.
            totals.Add(damage);
        }

        return new Result(count, attackRolls, hits, criticals, fumbles, saveRolls, savesMade, totals, Error: null);
    }

    /// <summary>
    /// Mean damage - only when the build actually summed some.
    /// </summary>
    public static double? MeanTotal(Result result)
        => result.Totals.Count > 0 && result.Totals.Any(t => t != 0)
            ? result.Totals.Average()
            : null;

    /// <summary>
    /// The restores flag only changes the label from Damage to Healing; the numbers are the same.
    /// </summary>
    public static string Describe(Result result, bool restores)
    {
        if (result.Error is not null)
            return $"After {result.Runs:N0} rolls the dice refused: {result.Error}";

        var text = new StringBuilder();
        text.AppendLine($"**{result.Runs:N0} rolls.**  ");

        if (result.AttackRolls > 0)
            text.AppendLine($"Hits {Rate(result.Hits, result.AttackRolls)} · crits {Rate(result.Criticals, result.AttackRolls)} · fumbles {Rate(result.Fumbles, result.AttackRolls)}  ");

        if (result.SaveRolls > 0)
            text.AppendLine($"Saves made {Rate(result.SavesMade, result.SaveRolls)} · failed {Rate(result.SaveRolls - result.SavesMade, result.SaveRolls)}  ");

        // A null mean means every total was zero, so the damage line and histogram are left out.
        if (MeanTotal(result) is { } mean)
        {
            var sorted = result.Totals.OrderBy(t => t).ToList();
            var min = sorted[0];
            var max = sorted[^1];
            // With an even count the median is the mean of the two middle values, e.g. 8 and 11
            // give 9.5.
            var median = sorted.Count % 2 == 1 ? sorted[sorted.Count / 2] : (sorted[sorted.Count / 2 - 1] + sorted[sorted.Count / 2]) / 2.0;
            var what = restores ? "Healing" : "Damage";

            text.AppendLine($"{what} {min}–{max} · mean **{mean:0.0}** · median {median:0.#}  ");
            Histogram(text, sorted, min, max);
        }
        else if (result.AttackRolls == 0 && result.SaveRolls == 0)
        {
            text.AppendLine("Nothing rolled a number - no attack, no save, no dice.  ");
        }

        return text.ToString();
    }

    /// <summary>Monospace so the bars line up - Discord renders a code block in one.</summary>
    private static void Histogram(StringBuilder text, List<int> sorted, int min, int max)
    {
        // A single value would give one bucket with a full bar, which says nothing.
        if (min == max)
            return;

        // At most six buckets, whatever the range - a fireball's 6d6 is 6–36 and needs grouping.
        const int buckets = 6;
        var span = Math.Min(buckets, max - min + 1);
        // Width rounds up so six buckets cover the whole range, e.g. 6 to 36 is 31 values, width
        // (30 + 6) / 6 = 6, buckets 6–11 through 36–41 clipped to 36.
        var width = (max - min + span) / span;

        var counts = new int[span];
        // The clamp keeps any total that lands past the last bucket in the last one.
        foreach (var total in sorted)
            counts[Math.Min((total - min) / width, span - 1)]++;

        var busiest = counts.Max();

        text.AppendLine("```");
        for (var bucket = 0; bucket < span; bucket++)
        {
            var from = min + bucket * width;
            var to = Math.Min(from + width - 1, max);
            var label = from == to ? $"{from}" : $"{from}–{to}";
            // The bar scales to 12 blocks for the busiest bucket, and any non-empty bucket shows
            // at least one block so it is not mistaken for empty.
            var bar = counts[bucket] == 0 ? 0 : Math.Max(1, (int)Math.Round(12.0 * counts[bucket] / busiest));
            text.AppendLine($"{label,7}  {new string('█', bar),-12} {counts[bucket],6:N0}");
        }
        text.AppendLine("```");
    }

    private static string Rate(int part, int whole) => $"**{100.0 * part / whole:0.0}%**";
}

namespace GameAccountant.Engine;

using GameAccountant.Domain;

/// <summary>
/// Runs every part of a <see cref="RollDefinition"/>, in order, against the character, and stitches
/// the parts together into the message the driver posts.
/// </summary>
public static class RollPlanRunner
{
    /// <summary>Runs the parts with honest dice and formats the outcome the driver posts.</summary>
    public static ActionOutcome Run(
        RollerProfile roller, IStatSource stats, RollDefinition definition,
        IReadOnlyList<RollPart> parts, ISet<string> activeConditions,
        int slotSteps = 0, Func<string, int?>? lookupValue = null)
        => OutcomeFormatter.Format(RunPlan(roller, stats, definition, parts, activeConditions, null, slotSteps, lookupValue));

    /// <param name="scenario">
    /// Forced outcomes, for a GM testing the roll without relying on the dice falling his way.
    /// <c>null</c> means roll honestly, which is what a player's own message is.
    /// </param>
    public static RollPlanResult RunPlan(
        RollerProfile roller, IStatSource stats, RollDefinition definition,
        IReadOnlyList<RollPart> parts, ISet<string> activeConditions,
        TestScenario? scenario, int slotSteps = 0, Func<string, int?>? lookupValue = null)
    {
        // One context is shared by every part, so a part's handler sees the state left by earlier
        // parts and may add to the combined expression.
        var ctx = new RollContext
        {
            Roller = roller,
            Stats = stats,
            ActiveConditions = activeConditions,
            Scenario = scenario,
            SlotSteps = slotSteps,
            LookupValue = lookupValue,
        };

        var results = new List<PartResult>();
        foreach (var part in parts)
        {
            // A part that does not apply still gets a result, marked not applied, so the result
            // list keeps one entry per part in the same order.
            if (!PartApplicability.Applies(part, ctx.State, activeConditions, out var reason))
            {
                results.Add(new PartResult { Part = part, Applied = false, SkipReason = reason });
                continue;
            }

            // Each part is dispatched by its Kind string; the handler alone decides what it rolls
            // and whether it joins the combined expression.
            results.Add(RollPartHandlers.For(part.Kind).Execute(part, ctx));
        }

        string? combinedExpression = null;
        Dice.RollResult? combinedRoll = null;
        string? combinedError = null;
        // Parts that contributed to the combined expression are rolled once together after the
        // loop, so their dice appear as a single total.
        if (ctx.Combined.Count > 0)
        {
            combinedExpression = RollExpression.Join(ctx.Combined);
            // A rejected expression is reported as an error on the result instead of being thrown,
            // leaving the part results intact.
            if (!RollExpression.TryRoll(combinedExpression, out combinedRoll, out var rejected))
                combinedError = rejected;
        }

        return new RollPlanResult(definition, roller, results, combinedExpression, combinedRoll, combinedError);
    }

    /// <summary>Parts ordered by their position, then by label.</summary>
    public static List<RollPart> Ordered(IEnumerable<RollPart> parts)
        => parts.OrderBy(p => p.Order).ThenBy(p => p.Label).ToList();
}

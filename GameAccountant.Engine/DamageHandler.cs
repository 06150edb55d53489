using Dice;
using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>
/// Rolls the damage, helpful or harmful.
/// </summary>
/// <remarks>
/// <para>
/// What the expression is comes from <see cref="RollPartPreview"/> - the stats and bonus
/// the roller holds, with the critical taken into account - and the roll itself is the
/// Dice library's.
/// </para>
/// <para>
/// How many times depends on <c>RepeatMode</c>: <c>Separate</c> rolls each pass on its own
/// and reports the totals; any other mode adds every pass to the combined roll, which is
/// rolled once later. The pass count is <c>Repeat + steps × ScaleRepeat</c>, never fewer
/// than one.
/// </para>
/// </remarks>
public sealed class DamageHandler : IRollPartHandler
{
    /// <inheritdoc />
    public PartResult Execute(RollPart part, RollContext context)
    {
        // Steps are worked out once and used both for the expression and for the pass count.
        int steps = context.StepsFor(part);
        string damage = RollPartPreview.BuildDamage(
            context.Stats, context.Roller, part, context.State.Critical, steps);
        // An empty expression means there is nothing to roll, but the part still counts as
        // applied.
        if (damage.Length == 0)
        {
            // Nothing to roll.
            return new PartResult { Part = part, Applied = true };
        }

        // Repeat 1, ScaleRepeat 1 and 2 steps give 3 passes. A zero or negative sum still gives
        // one pass.
        int repeat = Math.Max(part.Repeat + steps * part.ScaleRepeat, 1);

        // Anything that isn't "Separate" folds every pass into the combined roll.
        if (part.RepeatMode != "Separate")
        {
            // Each pass adds its own copy of the expression, so each copy is rolled anew when the
            // combined roll is made.
            for (int i = 0; i < repeat; i++)
            {
                context.Combined.Add(damage);
            }

            return new PartResult
            {
                Part = part,
                Applied = true,
                ResolvedExpression = damage,
                ContributedToCombined = true,
            };
        }

        var rolls = new List<RollResult>();
        int total = 0;
        string? error = null;
        for (int i = 0; i < repeat; i++)
        {
            // The first failure stops the loop. Passes rolled before it are kept and counted in
            // the total.
            if (!RollExpression.TryRoll(damage, out RollResult roll, out string failure))
            {
                error = failure;
                break;
            }

            rolls.Add(roll);
            // The cast to int drops any fraction of the rolled value.
            total += (int)roll.Value;
        }

        return new PartResult
        {
            Part = part,
            Applied = true,
            ResolvedExpression = damage,
            Rolls = rolls,
            Total = total,
            Repeat = repeat,
            Error = error,
        };
    }
}

/// <summary>
/// Rolls an ordinary effect.
/// </summary>
/// <remarks>
/// Self-contained: not folded into the combined roll, rolled once on its own expression,
/// without a critical and without scaling.
/// </remarks>
public sealed class EffectHandler : IRollPartHandler
{
    /// <inheritdoc />
    public PartResult Execute(RollPart part, RollContext context)
    {
        // A blank expression applies with no rolls, and the formatter then writes only the label.
        if (string.IsNullOrWhiteSpace(part.Expression))
        {
            return new PartResult { Part = part, Applied = true };
        }

        // Never critical and never scaled: critical is false and steps are 0.
        string expression = RollPartPreview.BuildDamage(context.Stats, context.Roller, part, false, 0);
        if (!RollExpression.TryRoll(expression, out RollResult roll, out string failure))
        {
            return new PartResult
            {
                Part = part,
                Applied = true,
                ResolvedExpression = expression,
                Error = failure,
            };
        }

        return new PartResult
        {
            Part = part,
            Applied = true,
            ResolvedExpression = expression,
            Rolls = [roll],
        };
    }
}

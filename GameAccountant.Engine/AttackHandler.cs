using Dice;
using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>
/// The attack roll.
/// </summary>
/// <remarks>
/// <para>
/// Built from the stats already in front of the roller and read back through the Dice
/// library: a d20 with the critical threshold, plus the bonus
/// <see cref="RollPartPreview.AttackBonus"/> chose. How the notation is built is
/// <see cref="AttackPipeline"/>.
/// </para>
/// <para>
/// Whether it hit is the dice's call. A natural 1 is read back as a fumble; anything else hits.
/// </para>
/// </remarks>
public sealed class AttackHandler : IRollPartHandler
{
    private const string AdvantageCondition = "Advantage";
    private const string DisadvantageCondition = "Disadvantage";

    /// <inheritdoc />
    public PartResult Execute(RollPart part, RollContext context)
    {
        var scenario = context.Scenario;
        // A scenario that forces the attack replaces the roll entirely: no notation is built and
        // no dice are rolled.
        if (scenario is not null && scenario.ForcesAttack)
        {
            bool forcedCritical = scenario.Critical == true;
            // A forced critical always hits. Otherwise only an explicit Hit of false misses, and
            // an unset Hit counts as a hit.
            bool hit = forcedCritical || scenario.Hit != false;

            context.State.Hit = hit;
            context.State.Critical = forcedCritical;

            // A forced miss is reported as a fumble, matching the rolled path, where only a fumble
            // misses.
            return new PartResult
            {
                Part = part,
                Applied = true,
                Forced = true,
                Hit = hit,
                Critical = forcedCritical,
                Fumble = !hit,
            };
        }

        var notation = AttackPipeline.Build(
            RollPartPreview.AttackBonus(context.Stats, context.Roller, part),
            context.ActiveConditions.Contains(AdvantageCondition),
            context.ActiveConditions.Contains(DisadvantageCondition),
            StatBlock.CriticalOn(context.Roller));

        RollResult roll = Dice.Roller.Roll(notation);
        (bool critical, bool fumble) = AttackPipeline.ReadOutcome(roll);

        // Only a fumble misses. The state is written so later OnHit, OnMiss and OnCriticalHit
        // parts can read it.
        context.State.Hit = !fumble;
        context.State.Critical = critical;

        return new PartResult
        {
            Part = part,
            Applied = true,
            ResolvedExpression = notation,
            Rolls = [roll],
            Hit = !fumble,
            Critical = critical,
            Fumble = fumble,
        };
    }
}

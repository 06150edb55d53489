using Dice;
using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>
/// Works out whether the target saves.
/// </summary>
/// <remarks>
/// <para>
/// The DC is the part's own. A save the roller imposes, one whose save mode is not
/// <c>Make</c>, falls back to the roller's spell save DC when the part sets none; it is left to
/// the targets and only the DC is reported.
/// </para>
/// <para>
/// A made save is forced by a test scenario when it says so; otherwise it is a d20 plus the
/// roller's save bonus and the part's flat bonus, with advantage and disadvantage applied.
/// Either way, <see cref="RollState.SaveSucceeded"/> is carried so a later part can judge it.
/// </para>
/// </remarks>
public sealed class SaveHandler : IRollPartHandler
{
    private const string AdvantageCondition = "Advantage";
    private const string DisadvantageCondition = "Disadvantage";

    /// <inheritdoc />
    /// <remarks>With no DC anywhere, a made save is rolled but neither succeeds nor fails.</remarks>
    public PartResult Execute(RollPart part, RollContext context)
    {
        string ability = part.SaveAbility ?? "Dex";
        // A SaveDc of 0 means unset: an imposed save then takes the roller's spell save DC, and a
        // made one has none.
        int dc = part.SaveDc != 0 || part.SaveMode == "Make" ? part.SaveDc : StatBlock.SpellSaveDc(context.Stats, context.Roller);

        if (part.SaveMode != "Make")
        {
            // Cleared so that later OnFailedSave parts apply and OnSuccessfulSave parts are
            // skipped.
            context.State.SaveSucceeded = null;

            return new PartResult
            {
                Part = part,
                Applied = true,
                SaveDc = dc,
            };
        }

        TestScenario? scenario = context.Scenario;
        // Only a scenario that sets SaveSucceeded forces the save. One that leaves it unset still
        // rolls.
        if (scenario?.SaveSucceeded is bool forced)
        {
            context.State.SaveSucceeded = forced;

            return new PartResult
            {
                Part = part,
                Applied = true,
                Forced = true,
                SaveSucceeded = forced,
                SaveDc = dc,
            };
        }

        // The attack notation is reused with the threshold at 20. Critical flags are not read for
        // a save.
        string notation = AttackPipeline.Build(
            StatBlock.SaveBonus(context.Stats, context.Roller, ability) + part.FlatBonus,
            context.ActiveConditions.Contains(AdvantageCondition),
            context.ActiveConditions.Contains(DisadvantageCondition),
            criticalOn: 20);

        RollResult roll = Dice.Roller.Roll(notation);

        // Meeting the DC succeeds: 15 against DC 15 passes. With no DC, the state is left as
        // earlier parts set it.
        bool? succeeded = dc == 0 ? null : roll.Value >= dc;
        if (succeeded.HasValue)
        {
            context.State.SaveSucceeded = succeeded;
        }

        return new PartResult
        {
            Part = part,
            Applied = true,
            ResolvedExpression = notation,
            Rolls = [roll],
            SaveSucceeded = succeeded,
            SaveDc = dc,
        };
    }
}

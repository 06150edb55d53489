using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>
/// Everything a roll part sees while it is being rolled.
/// </summary>
public sealed class RollContext
{
    /// <summary>Who is rolling.</summary>
    public required RollerProfile Roller { get; init; }

    /// <summary>The stats to work from.</summary>
    public required IStatSource Stats { get; init; }

    /// <summary>The conditions in force, such as advantage or disadvantage.</summary>
    public required ISet<string> ActiveConditions { get; init; }

    /// <summary>A test's forced results, or <c>null</c> for a real roll.</summary>
    /// <remarks>
    /// When present the attack and the save are read as the scenario says instead of
    /// rolled, so a later part still reads the save that was forced.
    /// </remarks>
    public TestScenario? Scenario { get; init; }

    /// <summary>
    /// The slot steps declared for the cast; 0 for a cast that wasn't scaled.
    /// </summary>
    public int SlotSteps { get; init; }

    /// <summary>Resolves a named value to a number, or <c>null</c> when it has none.</summary>
    public Func<string, int?> LookupValue { get; init; }

    /// <summary>
    /// How many scaling steps apply to the part.
    /// </summary>
    public int StepsFor(RollPart part)
    {
        // The roller's proficiency bonus goes in together with the roller's level, the declared
        // slot steps and the named-value lookup.
        int proficiencyBonus = StatBlock.ProficiencyBonus(Roller);
        // Worked out afresh on every call. DamageHandler calls it once per part and reuses the
        // result for both expression and passes.
        return SpellScaling.StepsFor(part, Roller.Level, SlotSteps, proficiencyBonus, LookupValue);
    }

    /// <summary>What the rolls so far said.</summary>
    public RollState State { get; } = new();

    /// <summary>The expressions folded into the combined roll so far, as notation.</summary>
    public List<string> Combined { get; } = [];
}

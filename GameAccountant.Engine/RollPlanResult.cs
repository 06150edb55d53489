using Dice;
using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>The outcome of running a whole roll definition: the parts rolled and the single combined roll.</summary>
public sealed record RollPlanResult(RollDefinition Definition, RollerProfile Roller, IReadOnlyList<PartResult> Parts, string CombinedExpression, RollResult? CombinedRoll, string? CombinedError);

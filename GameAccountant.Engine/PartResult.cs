/*
 * Holds one rolled part's outcome as an immutable record: its dice and total, whether it applied
 * or why it was skipped, and any attack or save result.
 */
using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>The outcome of rolling a single part — its dice, total, and whether it applied.</summary>
public sealed record PartResult
{
    public required RollPart Part { get; init; }
    public bool Applied { get; init; }
    public string? SkipReason { get; init; }
    public string ResolvedExpression { get; init; } = string.Empty;
    /// <summary>
    /// Defaults to an empty array, so readers can iterate without a null check.
    /// </summary>
    public IReadOnlyList<Dice.RollResult> Rolls { get; init; } = Array.Empty<Dice.RollResult>();
    public int Total { get; init; }
    public int Repeat { get; init; } = 1;
    /// <summary>
    /// Nullable, so it can stay unset instead of reading as a miss.
    /// </summary>
    public bool? Hit { get; init; }
    public bool Critical { get; init; }
    public bool Fumble { get; init; }
    public bool? SaveSucceeded { get; init; }
    public int SaveDc { get; init; }
    public bool Forced { get; init; }
    public string? Error { get; init; }
    public bool ContributedToCombined { get; init; }
}

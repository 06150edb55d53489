using System;

namespace GameAccountant.Domain;

/// <summary>
/// A tracked number on an actor: spell slots, charges, arrows, uses of a feature.
/// </summary>
public class Counter : ISyncable
{
    public Guid Id { get; set; }

    public Guid ActorId { get; set; }

    public string Label { get; set; } = string.Empty;

    public string ShortLabel { get; set; } = string.Empty;

    /// <summary>One of the <see cref="CounterTab"/> values.</summary>
    public string DisplayTab { get; set; } = string.Empty;

    public long CounterValue { get; set; }

    /// <summary>Zero or less means the counter has no ceiling.</summary>
    public long CounterMaxValue { get; set; }

    /// <summary>When the counter refills, or null when only by hand.</summary>
    public Guid? CounterResetTypeId { get; set; }

    /// <summary>Dice rolled to regain uses on a reset, such as "1d6+4"; empty refills to the maximum.</summary>
    public string RegainRoll { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

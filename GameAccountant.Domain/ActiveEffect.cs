using System;

namespace GameAccountant.Domain;

/// <summary>
/// An effect running on an actor, timed in real and game time.
/// </summary>
public class ActiveEffect : ISyncable
{
    public Guid Id { get; set; }

    public Guid ActorId { get; set; }

    /// <summary>The encounter it began in, if any.</summary>
    public Guid? EncounterId { get; set; }

    public string Label { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public DateTime StartedUtc { get; set; }

    public DateTime? EndedUtc { get; set; }

    /// <summary>Campaign clock ticks.</summary>
    public long GameTimeStart { get; set; }

    public long? GameTimeEnd { get; set; }

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

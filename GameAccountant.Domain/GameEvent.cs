using System;

namespace GameAccountant.Domain;

/// <summary>
/// One Actor's one spell of actual play — the campaign's replayable history. Undoing
/// one of these records a revert rather than erasing it.
/// </summary>
public class GameEvent : ISyncable
{
    public Guid Id { get; set; }

    public Guid CampaignId { get; set; }

    /// <summary>
    /// Null for an event outside any encounter.
    /// </summary>
    public Guid? EncounterId { get; set; }

    public Guid? ActorId { get; set; }

    /// <summary>
    /// What kind of thing this event records — see <see cref="GameEventType"/>.
    /// </summary>
    public Guid? GameEventTypeId { get; set; }

    /// <summary>
    /// Wall-clock time, kept apart from the game-clock fields below.
    /// </summary>
    public DateTime StartedUtc { get; set; }

    public DateTime? EndedUtc { get; set; }

    /// <summary>
    /// In-world game minutes — never derived from comparing <see cref="StartedUtc"/>
    /// values against anything.
    /// </summary>
    public long GameTimeStart { get; set; }

    /// <summary>
    /// Null while the event is still running in game time.
    /// </summary>
    public long? GameTimeEnd { get; set; }

    /// <summary>
    /// Null until the event is reverted.
    /// </summary>
    public DateTime? RevertedUtc { get; set; }

    public string Label { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string SummaryMd { get; set; } = string.Empty;

    /// <summary>
    /// The GM's reason for reverting ("never happened").
    /// </summary>
    public string RevertedReason { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

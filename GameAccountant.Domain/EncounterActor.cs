using System;

namespace GameAccountant.Domain;

/// <summary>
/// One Actor's seat at one Encounter's table — the row the initiative order sorts.
/// </summary>
public class EncounterActor : ISyncable
{
    public Guid Id { get; set; }

    public Guid EncounterId { get; set; }

    /// <summary>
    /// The Actor sitting in this seat, or null when the row isn't tied to one.
    /// </summary>
    public Guid? ActorId { get; set; }

    public string Label { get; set; } = string.Empty;

    /// <summary>
    /// Where this Actor sits in the turn order.
    /// </summary>
    public double Initiative { get; set; }

    /// <summary>
    /// The raw d20 behind <see cref="Initiative"/>.
    /// </summary>
    public int InitiativeRoll { get; set; }

    /// <summary>
    /// This seat's armor class.
    /// </summary>
    public int Ac { get; set; }

    /// <summary>
    /// Out of the turn order but still on the table.
    /// </summary>
    public bool IsHidden { get; set; }

    /// <summary>
    /// Running total seconds this Actor has spent holding the turn at this table.
    /// </summary>
    [Monotonic]
    public double TotalTurnSeconds { get; set; }

    /// <summary>
    /// Grows by one per turn held; like TotalTurnSeconds it is never lowered.
    /// </summary>
    [Monotonic]
    public int TurnsTaken { get; set; }

    /// <summary>
    /// When this Actor's current turn began; null when it isn't this Actor's turn.
    /// </summary>
    public DateTime? TurnStartedUtc { get; set; }

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

using System;

namespace GameAccountant.Domain;

/// <summary>
/// One Actor's one turn at one Encounter's table.
/// </summary>
public class EncounterTurn : ISyncable
{
    public Guid Id { get; set; }

    public Guid EncounterId { get; set; }

    /// <summary>
    /// Null at first, like <see cref="EncounterActor.ActorId"/>.
    /// </summary>
    public Guid? ActorId { get; set; }

    /// <summary>
    /// Round and Turn together order the turns within an encounter.
    /// </summary>
    public int Round { get; set; }

    public int Turn { get; set; }

    /// <summary>
    /// Null when nothing this turn covers hit points.
    /// </summary>
    public int? HitPoints { get; set; }

    /// <summary>
    /// Game-clock only — never wall-clock time.
    /// </summary>
    public long GameTimeStart { get; set; }

    /// <summary>
    /// Same game-clock units as GameTimeStart; the length of the turn is the end minus the start.
    /// </summary>
    public long GameTimeEnd { get; set; }

    public string Note { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

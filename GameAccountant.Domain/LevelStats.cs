using System;

namespace GameAccountant.Domain;

/// <summary>
/// The stats behind an Actor at one level — a snapshot of where the character stood
/// at that level.
/// </summary>
public class LevelStats : ISyncable
{
    public Guid Id { get; set; }

    public Guid ActorId { get; set; }

    /// <summary>
    /// Several rows per Actor are expected; ActorLevel and Ordinal tell them apart.
    /// </summary>
    public int ActorLevel { get; set; }

    public int Ordinal { get; set; }

    /// <summary>
    /// The defaults fill a fresh sheet before the real stats are entered: speed 30, AC 10,
    /// proficiency +2.
    /// </summary>
    public int Speed { get; set; } = 30;

    public int Ac { get; set; } = 10;

    public int ProficiencyBonus { get; set; } = 2;

    public int SaveDc { get; set; } = 10;

    public int PassivePerception { get; set; } = 10;

    public int PassiveInvestigation { get; set; } = 10;

    public int HpMax { get; set; }

    public int InitiativeBonus { get; set; }

    /// <summary>
    /// Breaks ties between seats whose initiatives come out equal.
    /// </summary>
    public int InitiativeTiebreaker { get; set; }

    public int HitBonus { get; set; }

    public int Darkvision { get; set; }

    /// <summary>
    /// In-world game minutes at the moment of the level — never derived from comparing
    /// DateTime values. Null when unknown.
    /// </summary>
    public long? GameTime { get; set; }

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

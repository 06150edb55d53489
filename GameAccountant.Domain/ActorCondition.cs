namespace GameAccountant.Domain;
/// <summary>
/// A condition currently assigned to a specific actor.
/// </summary>
public class ActorCondition : ISyncable
{
    /// <summary>Unique GUID for this assignment.</summary>
    public Guid Id { get; set; }

    /// <summary>FK to Actor.Id — the creature the condition is assigned to.</summary>
    public Guid ActorId { get; set; }

    /// <summary>FK to Condition.Id.</summary>
    public Guid ConditionId { get; set; }

    /// <summary>Creation timestamp.</summary>
    public DateTime CreatedUtc { get; set; }

    /// <summary>LWW timestamp; stamped on every write.</summary>
    public DateTime UpdatedUtc { get; set; }

    /// <summary>Node that last wrote this row.</summary>
    public Guid OriginNodeId { get; set; }

    /// <summary>NULL = active; non-NULL = tombstoned.</summary>
    public DateTime? DeletedUtc { get; set; }
}

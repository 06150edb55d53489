namespace GameAccountant.Domain;
/// <summary>
/// An actor's asset position for one monetary item.
/// </summary>
public class BankAsset : ISyncable
{
    /// <summary>
    /// Unique GUID for this asset record.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// FK to the owning actor.
    /// </summary>
    public Guid ActorId { get; set; }

    /// <summary>
    /// FK to the monetary item type (copper, gold, electrum, etc.).
    /// </summary>
    public Guid MonetaryItemId { get; set; }

    /// <summary>
    /// Current balance.
    /// </summary>
    public int Quantity { get; set; }

    /// <summary>
    /// Creation timestamp.
    /// </summary>
    public DateTime CreatedUtc { get; set; }

    /// <summary>
    /// LWW timestamp; stamped on every write.
    /// </summary>
    public DateTime UpdatedUtc { get; set; }

    /// <summary>
    /// Node that last wrote this row.
    /// </summary>
    public Guid OriginNodeId { get; set; }

    /// <summary>
    /// NULL = active; non-NULL = tombstoned.
    /// </summary>
    public DateTime? DeletedUtc { get; set; }
}

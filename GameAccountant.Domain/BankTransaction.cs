namespace GameAccountant.Domain;
/// <summary>
/// An audit record of one asset transaction.
/// Balance is stored for audit display even though it is derivable from
/// the asset position and the transaction chain.
/// </summary>
public class BankTransaction : ISyncable
{
    /// <summary>
    /// Unique GUID for this transaction record.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// The actor whose asset position was affected by this transaction.
    /// </summary>
    public Guid ActorId { get; set; }

    /// <summary>
    /// The monetary item involved in this transaction.
    /// </summary>
    public Guid MonetaryItemId { get; set; }

    /// <summary>
    /// Positive = credit; negative = debit.
    /// </summary>
    public int QuantityChange { get; set; }

    /// <summary>
    /// Resulting balance after this transaction.
    /// </summary>
    public int Balance { get; set; }

    /// <summary>
    /// True when this transaction is part of a transfer.
    /// </summary>
    public bool IsTransfer { get; set; }

    /// <summary>
    /// The actor who initiated the transaction (may differ from ActorId for transfers).
    /// </summary>
    public Guid InitiatedByActorId { get; set; }

    /// <summary>
    /// Wall-clock UTC time of the transaction.
    /// </summary>
    public DateTime TimestampUtc { get; set; }

    /// <summary>
    /// Campaign game time at the time of the transaction.
    /// </summary>
    public long GameTime { get; set; }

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

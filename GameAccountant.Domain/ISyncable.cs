namespace GameAccountant.Domain;

using System;

/// <summary>
/// The sync-envelope fields every individually-editable row carries.
/// </summary>
public interface ISyncable
{
    DateTime UpdatedUtc { get; set; }

    Guid OriginNodeId { get; set; }

    /// <summary>
    /// A deleted row keeps its data and its sync fields; it is not removed.
    /// </summary>
    DateTime? DeletedUtc { get; set; }
}

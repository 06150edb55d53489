/*
 * Holds one item an actor carries: its owner, label and text, count, weight, copper cost and
 * charges left, optional links to a magic item and a tracking counter, and the created, updated,
 * origin-node and deletion fields it carries as an ISyncable row.
 */
using System;

namespace GameAccountant.Domain;

/// <summary>
/// An item an actor carries.
/// </summary>
public class InventoryItem : ISyncable
{
    public Guid Id { get; set; }

    public Guid ActorId { get; set; }

    public string Label { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string Notes { get; set; } = string.Empty;

    public int Count { get; set; }

    public double Weight { get; set; }

    public int CostCopper { get; set; }

    public int ChargesRemaining { get; set; }

    public Guid? MagicItemId { get; set; }

    /// <summary>The counter that tracks this item, if any.</summary>
    public Guid? CounterId { get; set; }

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

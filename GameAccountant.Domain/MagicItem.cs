using System;

namespace GameAccountant.Domain;

/// <summary>
/// An item's sheet. Properties keeps the item's prose as-is.
/// </summary>
public class MagicItem : ISyncable
{
    public Guid Id { get; set; }

    public Guid CampaignId { get; set; }

    /// <summary>
    /// Free text with a default, not a fixed list.
    /// </summary>
    public string Category { get; set; } = "Wondrous Item";

    public string Rarity { get; set; } = "Uncommon";

    public bool RequiresAttunement { get; set; }

    /// <summary>
    /// Ignored unless RequiresAttunement is true.
    /// </summary>
    public string AttunementCondition { get; set; } = string.Empty;

    /// <summary>
    /// "2d8 + 4", or "3 / long rest" — prose.
    /// </summary>
    public string Recharge { get; set; } = string.Empty;

    /// <summary>
    /// Zero is left out of the summary line entirely.
    /// </summary>
    public int Charges { get; set; }

    public bool IsCursed { get; set; }

    /// <summary>
    /// Kept as written; nothing here parses it.
    /// </summary>
    public string Properties { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

using System;

namespace GameAccountant.Domain;

/// <summary>
/// A kind of thing worth showing on the activity frame, optionally scoped to a
/// campaign and optionally parented to another of its own kind.
/// </summary>
public class GameEventType : ISyncable
{
    /// <summary>
    /// The fixed id of the action event type, so a re-export lands the same row id
    /// as the original seed rather than accumulating duplicates.
    /// </summary>
    public static readonly Guid ActionId = Guid.Parse("b3000000-0000-0000-0000-000000000001");

    public Guid Id { get; set; }

    /// <summary>
    /// Null means global.
    /// </summary>
    public Guid? CampaignId { get; set; }

    /// <summary>
    /// Null means top-level.
    /// </summary>
    public Guid? ParentId { get; set; }

    /// <summary>
    /// Parent and child may differ in CampaignId, since both are independently nullable.
    /// </summary>
    public string Label { get; set; } = string.Empty;

    /// <summary>
    /// Text that rides along with this event type.
    /// </summary>
    public string B20Message { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

using System;

namespace GameAccountant.Domain;

/// <summary>
/// A creature type such as Aberration or Undead; every monster has one.
/// </summary>
public class CreatureType : ISyncable
{
    public Guid Id { get; set; }

    /// <summary>Null for the shared list.</summary>
    public Guid? CampaignId { get; set; }

    public string Label { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

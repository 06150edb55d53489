using System;

namespace GameAccountant.Domain;

/// <summary>
/// A condition an actor can suffer, such as Poisoned.
/// </summary>
public class Condition : ISyncable
{
    public Guid Id { get; set; }

    /// <summary>Null for the shared list.</summary>
    public Guid? CampaignId { get; set; }

    public string Label { get; set; } = string.Empty;

    /// <summary>Groups the conditions in pickers.</summary>
    public string Category { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

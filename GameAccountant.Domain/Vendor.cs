using System;

namespace GameAccountant.Domain;

/// <summary>
/// A merchant's stall, kept by an actor whose purse is the till.
/// </summary>
public class Vendor : ISyncable
{
    public Guid Id { get; set; }

    public Guid ActorId { get; set; }

    public string Label { get; set; } = string.Empty;

    public string Location { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

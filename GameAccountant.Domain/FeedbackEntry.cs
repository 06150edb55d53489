using System;

namespace GameAccountant.Domain;

/// <summary>
/// A note filed at the feedback desk; retracting it sets <c>DeletedUtc</c>.
/// </summary>
public class FeedbackEntry : ISyncable
{
    public Guid Id { get; set; }

    public string Category { get; set; } = string.Empty;

    public string Label { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string Author { get; set; } = string.Empty;

    public string AppVersion { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

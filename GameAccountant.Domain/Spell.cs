using System;

namespace GameAccountant.Domain;

/// <summary>
/// A spell a campaign knows of.
/// </summary>
public class Spell : ISyncable
{
    public Guid Id { get; set; }

    public Guid CampaignId { get; set; }

    public string Label { get; set; } = string.Empty;

    /// <summary>0 for a cantrip.</summary>
    public int Level { get; set; }

    public string School { get; set; } = string.Empty;

    public string CastingTime { get; set; } = string.Empty;

    public string Range { get; set; } = string.Empty;

    public string Components { get; set; } = string.Empty;

    public string Duration { get; set; } = string.Empty;

    public bool Concentration { get; set; }

    public bool Ritual { get; set; }

    /// <summary>The classes that can learn it, separated by ", ".</summary>
    public string Classes { get; set; } = string.Empty;

    public string SummaryMd { get; set; } = string.Empty;

    public string DescriptionMd { get; set; } = string.Empty;

    /// <summary>What casting it with a higher slot adds.</summary>
    public string UpLevel { get; set; } = string.Empty;

    public string Url { get; set; } = string.Empty;

    /// <summary>The spell this row was copied from, if any.</summary>
    public Guid? SourceId { get; set; }

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

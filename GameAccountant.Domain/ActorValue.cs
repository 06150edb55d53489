namespace GameAccountant.Domain;
/// <summary>
/// A baseline value record for a campaign, with a label and a lookup range and value.
/// </summary>
public class ActorValue : ISyncable
{
    public Guid Id { get; set; }

    /// <summary>FK to Campaign.Id.</summary>
    public Guid CampaignId { get; set; }

    /// <summary>
    /// NULL = campaign-level value.
    /// Non-NULL = value belongs to a specific actor.
    /// </summary>
    public Guid? ActorId { get; set; }

    /// <summary>
    /// Nothing here enforces MinLookup &lt;= MaxLookup, and nothing checks whether ranges overlap.
    /// LookupValue is meant for inputs falling between the two bounds.
    /// </summary>
    public string Label      { get; set; } = string.Empty;
    public int    MinLookup  { get; set; }
    public int    MaxLookup  { get; set; }
    public int    LookupValue { get; set; }

    public DateTime CreatedUtc  { get; set; }
    public DateTime UpdatedUtc  { get; set; }
    public Guid     OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

namespace GameAccountant.Domain;
/// <summary>
/// The root container for an entire game — analogous to a save game in a digital game.
/// </summary>
/// <remarks>
/// GameTime is the current game clock — "now" in the campaign world.
/// </remarks>
public class Campaign : ISyncable
{
    /// <summary>Unique GUID for this campaign.</summary>
    public Guid Id { get; set; }

    // --- Well-known campaign-type IDs ---
    /// <summary>
    /// Baseline SRD campaign.
    /// </summary>
    public static readonly Guid SrdId = Guid.Parse("c0000000-0000-0000-0000-000000000001");

    /// <summary>
    /// These campaign IDs share the "c0000000" prefix with SrdId and are fixed, so every copy must
    /// resolve each one to the same campaign.
    /// </summary>
    public static readonly Guid SundayId         = Guid.Parse("c0000000-0000-0000-0000-000000000002");
    public static readonly Guid WednesdayId      = Guid.Parse("c0000000-0000-0000-0000-000000000003");
    public static readonly Guid BowlWarsId       = Guid.Parse("c0000000-0000-0000-0000-000000000004");
    public static readonly Guid Open5eId         = Guid.Parse("c0000000-0000-0000-0000-000000000005");

    /// <summary>Campaign name, e.g. "Sunday Campaign".</summary>
    public string Label { get; set; } = string.Empty;

    /// <summary>
    /// Is not user created data and thusly is reserved for marking datapack based campaigns.
    /// </summary>
    public bool IsBaseline { get; set; }

    /// <summary>FK to Ruleset.Id.</summary>
    public Guid RulesetId { get; set; }

    /// <summary>Campaign clock tick (864,000,000,000 per nominal day).</summary>
    public long GameTime { get; set; }

    /// <summary>
    /// Nominal-year offset added to the in-game year when displayed as a human date.
    /// </summary>
    public int YearOffset { get; set; }

    /// <summary>FK to Calendar.Id. NULL = no calendar.</summary>
    public Guid? CalendarId { get; set; }

    /// <summary>Wall-clock UTC creation time. Informational only — GameTime is authoritative.</summary>
    public DateTime CreatedUtc { get; set; }

    /// <summary>LWW timestamp; stamped on every write.</summary>
    public DateTime UpdatedUtc { get; set; }

    /// <summary>Node that last wrote this row.</summary>
    public Guid OriginNodeId { get; set; }

    /// <summary>
    /// A non-null DeletedUtc tombstones the campaign. GameTime ticks run at 864,000,000,000 per
    /// day, so two days equal 1,728,000,000,000.
    /// </summary>
    public DateTime? DeletedUtc { get; set; }

    /// <summary>The longform markdown description text.</summary>
    public string Description { get; set; } = string.Empty;

    /// <summary>Optional real-world locale.</summary>
    public string GameLocation { get; set; } = string.Empty;
}

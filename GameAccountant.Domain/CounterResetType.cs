using System;

namespace GameAccountant.Domain;

/// <summary>
/// A named reset schedule — "Long Rest", "Combat", "Dawn", or anything a campaign
/// invents. The fixed ids below are recognizable defaults; what counts as a reset is
/// the player's call, not the app's.
///
/// A counter points at one of these.
/// </summary>
public class CounterResetType : ISyncable
{
    // Fixed ids so seed data, samples and tests can point at the default resets.
    public static readonly Guid LongRestId = Guid.Parse("b2000000-0000-0000-0000-000000000001");
    /// <summary>
    /// The fixed ids differ only in their last digits, so a new default takes the next unused
    /// number and an existing one is never renumbered, or rows already pointing at it lose their
    /// reset.
    /// </summary>
    public static readonly Guid ShortOrLongRestId = Guid.Parse("b2000000-0000-0000-0000-000000000002");
    public static readonly Guid DawnId = Guid.Parse("b2000000-0000-0000-0000-000000000003");

    // The same three resets for Open5e campaigns.
    public static readonly Guid Open5eLongRestId = Guid.Parse("b2000000-0000-0000-0000-000000000004");
    public static readonly Guid Open5eShortOrLongRestId = Guid.Parse("b2000000-0000-0000-0000-000000000005");
    public static readonly Guid Open5eDawnId = Guid.Parse("b2000000-0000-0000-0000-000000000006");

    public Guid Id { get; set; }

    public Guid CampaignId { get; set; }

    public string Label { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Local hour (0-23) an automatic reset fires, or null when this reset only ever
    /// happens manually.
    /// </summary>
    public int? DailyAtHour { get; set; }

    /// <summary>
    /// Both flags may be set at once, so one reset can follow long and short rests alike.
    /// </summary>
    public bool ResetOnLong { get; set; }

    public bool ResetOnShort { get; set; }

    /// <summary>
    /// A reset with a daily hour fires at dawn. Read-only, so it is not a column.
    /// </summary>
    public bool ResetOnDawn => DailyAtHour is not null;

    /// <summary>
    /// The CounterResetType that was copied to make this one — null for the campaign's
    /// seeded originals.
    /// </summary>
    public Guid? SourceId { get; set; }

    /// <summary>
    /// These four fields carry the row through sync; DeletedUtc marks a deletion instead of
    /// removing the row.
    /// </summary>
    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

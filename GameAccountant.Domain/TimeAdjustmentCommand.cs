using System;

namespace GameAccountant.Domain;

/// <summary>
/// A deliberate change to the whole campaign's game clock, in days, hours and minutes.
///
/// Game-clock-only by construction: none of these fields is a <see cref="DateTime"/>.
/// </summary>
public class TimeAdjustmentCommand : ISyncable
{
    public Guid Id { get; set; }

    public Guid CampaignId { get; set; }

    /// <summary>
    /// Each part may be negative to move the clock back; null counts as zero.
    /// </summary>
    public int? DayChange { get; set; }

    public int? HourChange { get; set; }

    public int? MinuteChange { get; set; }

    public string Label { get; set; } = string.Empty;

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }

    /// <summary>
    /// Whole game minutes this row's changes net to, given the campaign's day/hour lengths.
    /// </summary>
    public long WorthInMinutes(int hoursInDay, int minutesInHour) =>
        ((long)(DayChange ?? 0) * hoursInDay * minutesInHour)
        + ((long)(HourChange ?? 0) * minutesInHour)
        + (MinuteChange ?? 0);

    /// <summary>
    /// True when every part is null or zero, so the row moves the clock nowhere.
    /// </summary>
    public bool IsEmpty => (DayChange ?? 0) == 0 && (HourChange ?? 0) == 0 && (MinuteChange ?? 0) == 0;
}

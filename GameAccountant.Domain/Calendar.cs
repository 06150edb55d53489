namespace GameAccountant.Domain;
/// <summary>
/// A single month within a calendar's year.
/// </summary>
public class CalendarMonth : ISyncable
{
    /// <summary>
    /// A month spans StartDay through EndDay. Nothing here checks that StartDay &lt;= EndDay or
    /// that months of one calendar do not overlap.
    /// </summary>
    public Guid Id { get; set; }
    public Guid CalendarId { get; set; }
    public int MonthNum { get; set; }
    public string MonthName { get; set; } = string.Empty;
    public string AltName { get; set; } = string.Empty;
    public bool IsHoliday { get; set; }
    public int StartDay { get; set; }
    public int EndDay { get; set; }
    /// <summary>
    /// A null StartingWeekday leaves the month's first weekday unset.
    /// </summary>
    public int? StartingWeekday { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

/// <summary>
/// A single weekday within a calendar's week.
/// </summary>
public class CalendarWeekday : ISyncable
{
    /// <summary>
    /// Weekdays are ordered by DayNum, and uniqueness of DayNum within a calendar is not enforced
    /// here.
    /// </summary>
    public Guid Id { get; set; }
    public Guid CalendarId { get; set; }
    public string DayName { get; set; } = string.Empty;
    public string AltName { get; set; } = string.Empty;
    public int DayNum { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

/// <summary>
/// A campaign's calendar: the shape of its day and year. Its months and weekdays are
/// <see cref="CalendarMonth"/> and <see cref="CalendarWeekday"/> rows.
/// </summary>
public class Calendar : ISyncable
{
    public Guid Id { get; set; }
    /// <summary>Null for a calendar no campaign owns.</summary>
    public Guid? CampaignId { get; set; }
    public string Label { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string Url { get; set; } = string.Empty;
    public int NumHours { get; set; }
    public int NumMinutes { get; set; }
    /// <summary>Months that are not festival days.</summary>
    public int NumMonths { get; set; }
    public int WeekLength { get; set; }
    public int EpochWeekday { get; set; }
    public int StartYear { get; set; }
    public bool HolidaysBreakWeekCycle { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

namespace GameAccountantCalendar;
/// <summary>
/// A campaign world's calendar: the months of its year, its week and the length of its day. It reads
/// the campaign clock's ticks as dates.
/// </summary>
/// <remarks>
/// A tick is a ten-millionth of a second, as in TimeSpan, and a minute is always 60 seconds, so a
/// day is HoursInDay × MinutesInHour minutes: 864,000,000,000 ticks for 24 × 60. Tick 0 is the
/// first moment of StartYear.
/// </remarks>
public sealed class GameCalendar
{
    internal const long TicksPerMinute = 60 * TimeSpan.TicksPerSecond;

    /// <summary>
    /// Entry i is the number of days among the year's first i that carry a weekday, for i from 0
    /// to DaysInYear, so weekdays are counted without walking the days.
    /// </summary>
    private readonly int[] countedBefore;

    /// <summary>The months that restart the week, in year order.</summary>
    private readonly CalendarMonth[] restarts;

    /// <summary>
    /// Builds a calendar and checks its shape: the months, in the order given, must cover the year
    /// from day 1 without gaps or overlaps, the day must have hours and minutes, and every weekday
    /// number named must exist.
    /// </summary>
    /// <exception cref="CalendarValidationException">The shape describes no usable year.</exception>
    public GameCalendar(string label, IReadOnlyList<CalendarMonth> months, IReadOnlyList<CalendarWeekday> weekdays,
        int hoursInDay, int minutesInHour, int startYear, string? description = null, string? url = null,
        int epochWeekday = 1, bool holidaysBreakWeekCycle = false, Guid id = default, Guid campaignId = default)
    {
        ArgumentNullException.ThrowIfNull(months);
        ArgumentNullException.ThrowIfNull(weekdays);

        if (months.Count == 0)
        {
            throw new CalendarValidationException($"Calendar '{label}' has no months, so it describes no year.");
        }
        if (hoursInDay < 1 || minutesInHour < 1)
        {
            throw new CalendarValidationException(
                $"Calendar '{label}' has {hoursInDay} hours of {minutesInHour} minutes, so its day has no length.");
        }

        int nextDay = 1;
        foreach (var month in months)
        {
            // Each day of the year must belong to exactly one entry, or a tick would read as no date or two.
            if (month.StartDay != nextDay || month.EndDay < month.StartDay)
            {
                throw new CalendarValidationException(
                    $"Calendar '{label}': {month.Name} covers days {month.StartDay}-{month.EndDay}, but the next entry must start on day {nextDay}.");
            }
            if (month.StartingWeekday is { } start && (start < 1 || start > weekdays.Count))
            {
                throw new CalendarValidationException(
                    $"Calendar '{label}': {month.Name} starts on weekday {start}, but the week has {weekdays.Count} days.");
            }
            nextDay = month.EndDay + 1;
        }
        if (weekdays.Count > 0 && (epochWeekday < 1 || epochWeekday > weekdays.Count))
        {
            throw new CalendarValidationException(
                $"Calendar '{label}': the first day is weekday {epochWeekday}, but the week has {weekdays.Count} days.");
        }

        Id = id;
        CampaignId = campaignId;
        Label = label;
        Description = description;
        Url = url;
        Months = months.ToArray();
        Weekdays = weekdays.ToArray();
        HoursInDay = hoursInDay;
        MinutesInHour = minutesInHour;
        StartYear = startYear;
        EpochWeekday = epochWeekday;
        HolidaysBreakWeekCycle = holidaysBreakWeekCycle;

        countedBefore = new int[DaysInYear + 1];
        foreach (var month in Months)
        {
            bool counted = !(holidaysBreakWeekCycle && month.IsHoliday);
            for (int day = month.StartDay; day <= month.EndDay; day++)
            {
                countedBefore[day] = countedBefore[day - 1] + (counted ? 1 : 0);
            }
        }
        restarts = Months.Where(m => m.StartingWeekday is not null).ToArray();
    }

    /// <summary>Id of the stored calendar row; default for one not read from a save.</summary>
    public Guid Id { get; }

    /// <summary>The campaign keeping this calendar; default for none.</summary>
    public Guid CampaignId { get; }

    /// <summary>Calendar name, e.g. "Common Reckoning".</summary>
    public string Label { get; }

    public string? Description { get; }

    public string? Url { get; }

    /// <summary>The year's months and holidays, in year order.</summary>
    public IReadOnlyList<CalendarMonth> Months { get; }

    /// <summary>The week's days, in week order.</summary>
    public IReadOnlyList<CalendarWeekday> Weekdays { get; }

    public int HoursInDay { get; }

    public int MinutesInHour { get; }

    /// <summary>The year tick 0 falls in.</summary>
    public int StartYear { get; }

    /// <summary>Weekday number of the first day of StartYear, from 1.</summary>
    public int EpochWeekday { get; }

    /// <summary>
    /// True when holidays stand outside the week: they have no weekday, and the day after one
    /// follows on from the day before it.
    /// </summary>
    public bool HolidaysBreakWeekCycle { get; }

    /// <summary>Days in the week.</summary>
    public int WeekLength => Weekdays.Count;

    /// <summary>Regular months in the year; holidays are not counted.</summary>
    public int MonthCount => Months.Count(m => !m.IsHoliday);

    /// <summary>Days in the year: the last entry's EndDay.</summary>
    public int DaysInYear => Months[^1].EndDay;

    internal long TicksPerHour => MinutesInHour * TicksPerMinute;

    internal long TicksPerDay => HoursInDay * TicksPerHour;

    /// <summary>The date a campaign clock reading stands for.</summary>
    public GameDate FromTicks(long ticks) => new(this, ticks);

    /// <summary>The entry holding a day of the year, counted from 1.</summary>
    internal CalendarMonth MonthOf(int dayOfYear) => Months.First(m => m.EndDay >= dayOfYear);

    /// <summary>
    /// The weekday of a day counted from tick 0's day, or null on a holiday outside the week or in
    /// a calendar without a week. The week runs on from whichever came last: a month's
    /// StartingWeekday, this year or the year before, or the epoch.
    /// </summary>
    internal CalendarWeekday? WeekdayOf(long day)
    {
        int dayOfYear = (int)FloorMod(day, DaysInYear) + 1;
        if (WeekLength == 0 || (HolidaysBreakWeekCycle && MonthOf(dayOfYear).IsHoliday))
        {
            return null;
        }

        long anchor = day - dayOfYear + 1;
        var restart = restarts.LastOrDefault(m => m.StartDay <= dayOfYear);
        if (restart is null && restarts.Length > 0)
        {
            restart = restarts[^1];
            anchor -= DaysInYear;
        }
        (anchor, int first) = restart is null ? (0, EpochWeekday) : (anchor + restart.StartDay - 1, restart.StartingWeekday!.Value);
        // The epoch names the weekday of StartYear's first day, so no earlier restart reaches past it.
        if (anchor < 0 && day >= 0)
        {
            (anchor, first) = (0, EpochWeekday);
        }

        long counted = CountedBefore(day) - CountedBefore(anchor);
        return Weekdays[(int)FloorMod(first - 1 + counted, WeekLength)];
    }

    /// <summary>Days carrying a weekday from tick 0's day up to, not including, the given day.</summary>
    private long CountedBefore(long day)
        => FloorDiv(day, DaysInYear) * countedBefore[DaysInYear] + countedBefore[FloorMod(day, DaysInYear)];

    /// <summary>Division rounding down, so a clock before tick 0 reads as the years before StartYear.</summary>
    internal static long FloorDiv(long value, long divisor) => value / divisor - (value % divisor < 0 ? 1 : 0);

    internal static long FloorMod(long value, long divisor) => (value % divisor + divisor) % divisor;
}

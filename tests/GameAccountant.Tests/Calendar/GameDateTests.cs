using GameAccountantCalendar;

namespace GameAccountant.Tests.Calendar;

/// <summary>
/// Date arithmetic on the campaign clock, read through the seeded Common Reckoning calendar.
/// </summary>
public class GameDateTests
{
    private static readonly GameCalendar Reckoning = SampleCalendars.CommonReckoning;

    /// <summary>The date at midnight of a day counted from 0, the first day of year 1.</summary>
    private static GameDate Day(int index) => Reckoning.FromTicks(0).AddDays(index);

    /// <summary>
    /// Firstplanting is the one-day festival after Thawtide 30, and Seedfall 1 follows it.
    /// </summary>
    [Fact]
    public void CrossingAFestivalDayMovesOnToTheNextMonth()
    {
        var thawtide30 = Day(59);
        Assert.Equal(("Thawtide", 30), (thawtide30.Month.Name, thawtide30.DayOfMonth));

        var festival = thawtide30.AddDays(1);
        Assert.Equal(("Firstplanting", 1, true), (festival.Month.Name, festival.DayOfMonth, festival.Month.IsHoliday));

        var seedfall1 = festival.AddHours(24);
        Assert.Equal(("Seedfall", 1, 1), (seedfall1.Month.Name, seedfall1.DayOfMonth, seedfall1.Year));
    }

    /// <summary>
    /// The last minute of Deepnight 30 rolls into Frostwane 1 of the next year, and a step back
    /// from the first moment reads as the year before, not as a negative day.
    /// </summary>
    [Fact]
    public void CrossingTheYearEndStartsTheNextYear()
    {
        var lastMinute = Reckoning.FromTicks(365 * TimeSpan.TicksPerDay - TimeSpan.TicksPerMinute);
        Assert.Equal((1, "Deepnight", 30, 23, 59), (lastMinute.Year, lastMinute.Month.Name, lastMinute.DayOfMonth, lastMinute.Hour, lastMinute.Minute));

        var newYear = lastMinute.AddMinutes(1);
        Assert.Equal((2, "Frostwane", 1, 0, 0), (newYear.Year, newYear.Month.Name, newYear.DayOfMonth, newYear.Hour, newYear.Minute));

        var eve = Reckoning.FromTicks(0).AddDays(-1);
        Assert.Equal((0, "Deepnight", 30), (eve.Year, eve.Month.Name, eve.DayOfMonth));
    }

    /// <summary>
    /// Festivals stand outside the week in Common Reckoning: they have no weekday, the day after
    /// one follows the day before it, and a year moves the week on by 360 days, not 365.
    /// </summary>
    [Fact]
    public void WeekdayCycleSkipsFestivalDays()
    {
        Assert.Equal("Sunsday", Day(0).Weekday?.Name);
        // 59 weekdays after Sunsday is Watersday.
        Assert.Equal("Watersday", Day(59).Weekday?.Name);
        Assert.Null(Day(60).Weekday);
        Assert.Equal("Woodsday", Day(61).Weekday?.Name);
        // 360 mod 7 = 3 days on from Sunsday; counting the festivals would give 365 mod 7 = 1.
        Assert.Equal("Watersday", Day(365).Weekday?.Name);
    }

    /// <summary>
    /// A month's StartingWeekday restarts the week, and the restart carries on into the next
    /// year's first days until a restart of that year.
    /// </summary>
    [Fact]
    public void StartingWeekdayRestartsTheWeek()
    {
        var weekdays = Reckoning.Weekdays;
        var calendar = new GameCalendar("Two months",
            [new(1, "First", 1, 10, null, false, null), new(2, "Second", 11, 20, null, false, StartingWeekday: 1)],
            weekdays, 24, 60, 1, epochWeekday: 3);
        var start = calendar.FromTicks(0);

        Assert.Equal(3, start.Weekday?.Number);
        // Without the restart, day 11 would be weekday 3 + 10 = 13 → 6.
        Assert.Equal(1, start.AddDays(10).Weekday?.Number);
        // Next year's first day is ten days after the restart: 1 + 10 → 4.
        Assert.Equal(4, start.AddDays(20).Weekday?.Number);
    }

    /// <summary>
    /// A round is six seconds and turns count from 1: moving a round on from the last round of a
    /// minute and restarting at the first turn, as the encounter clock does, lands on the next
    /// minute's round 0, and the ticks read back to the same date.
    /// </summary>
    [Fact]
    public void RoundsAndTurnsMoveTheClock()
    {
        var lateInRound = Day(3).WithTime(10, 59, 9, 5, 42);
        Assert.Equal((10, 59, 9, 5), (lateInRound.Hour, lateInRound.Minute, lateInRound.Round, lateInRound.Turn));

        var next = lateInRound.AddRounds(1);
        var roundStart = next.WithTime(next.Hour, next.Minute, next.Round, 1, 0);
        Assert.Equal((11, 0, 0, 1), (roundStart.Hour, roundStart.Minute, roundStart.Round, roundStart.Turn));
        Assert.Equal(3 * TimeSpan.TicksPerDay + 11 * TimeSpan.TicksPerHour, roundStart.ToInt64());

        Assert.Equal(2, roundStart.AddTurns(1).Turn);
        Assert.Equal(roundStart.ToInt64() + 1, Reckoning.FromTicks(roundStart.AddTicks(1).ToInt64()).ToInt64());
    }

    /// <summary>
    /// Months that leave a day uncovered are refused: that day would belong to no month.
    /// </summary>
    [Fact]
    public void MalformedCalendarIsRefused()
    {
        var gap = () => new GameCalendar("Gap",
            [new(1, "First", 1, 10, null, false, null), new(2, "Second", 12, 20, null, false, null)],
            Reckoning.Weekdays, 24, 60, 1);

        var error = Assert.Throws<CalendarValidationException>(gap);
        Assert.Contains("Second", error.Message);
    }
}

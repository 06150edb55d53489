namespace GameAccountantCalendar;
/// <summary>
/// A moment on a campaign clock, read through its calendar. Dates do not change: every Add and
/// WithTime returns a new one.
/// </summary>
/// <remarks>
/// A round is six seconds, ten to the minute, and splits into 60 turns of 1,000,000 ticks; the
/// ticks left over within a turn are its sub-turn, so a one-tick step orders events within a turn.
/// Hour, Minute and Round count from 0, Turn from 1.
/// </remarks>
public sealed class GameDate
{
    private const long TicksPerRound = 6 * TimeSpan.TicksPerSecond;
    private const long TicksPerTurn = 1_000_000;
    private const int RoundsPerMinute = (int)(GameCalendar.TicksPerMinute / TicksPerRound);
    private const int TurnsPerRound = (int)(TicksPerRound / TicksPerTurn);

    private readonly long ticks;

    internal GameDate(GameCalendar calendar, long ticks)
    {
        Calendar = calendar;
        this.ticks = ticks;
    }

    /// <summary>The calendar the ticks are read through; the same ticks are another date in another calendar.</summary>
    public GameCalendar Calendar { get; }

    /// <summary>Year number; StartYear at tick 0.</summary>
    public int Year => Calendar.StartYear + (int)GameCalendar.FloorDiv(Day, Calendar.DaysInYear);

    /// <summary>The month or holiday the day falls in.</summary>
    public CalendarMonth Month => Calendar.MonthOf(DayOfYear);

    /// <summary>Day within the month, from 1.</summary>
    public int DayOfMonth => DayOfYear - Month.StartDay + 1;

    /// <summary>The day of the week, or null for a holiday standing outside the week.</summary>
    public CalendarWeekday? Weekday => Calendar.WeekdayOf(Day);

    public int Hour => (int)(TimeOfDay / Calendar.TicksPerHour);

    public int Minute => (int)(TimeOfDay % Calendar.TicksPerHour / GameCalendar.TicksPerMinute);

    /// <summary>Round within the minute, 0 to 9.</summary>
    public int Round => (int)(TimeOfDay % GameCalendar.TicksPerMinute / TicksPerRound);

    /// <summary>Turn within the round, 1 to 60.</summary>
    public int Turn => (int)(TimeOfDay % TicksPerRound / TicksPerTurn) + 1;

    /// <summary>Days since tick 0's day; negative before it.</summary>
    private long Day => GameCalendar.FloorDiv(ticks, Calendar.TicksPerDay);

    private int DayOfYear => (int)GameCalendar.FloorMod(Day, Calendar.DaysInYear) + 1;

    private long TimeOfDay => GameCalendar.FloorMod(ticks, Calendar.TicksPerDay);

    /// <summary>The campaign clock reading; FromTicks gives this date back.</summary>
    public long ToInt64() => ticks;

    public GameDate AddTicks(long value) => new(Calendar, ticks + value);

    public GameDate AddTurns(int value) => AddTicks(value * TicksPerTurn);

    public GameDate AddRounds(int value) => AddTicks(value * TicksPerRound);

    public GameDate AddMinutes(int value) => AddTicks(value * GameCalendar.TicksPerMinute);

    public GameDate AddHours(int value) => AddTicks(value * Calendar.TicksPerHour);

    public GameDate AddDays(int value) => AddTicks(value * Calendar.TicksPerDay);

    /// <summary>The same day at the given time; a part outside its range is refused rather than carried into the next.</summary>
    public GameDate WithTime(int hour, int minute, int round, int turn, int subTurn)
    {
        if (hour < 0 || hour >= Calendar.HoursInDay) { throw new ArgumentOutOfRangeException(nameof(hour)); }
        if (minute < 0 || minute >= Calendar.MinutesInHour) { throw new ArgumentOutOfRangeException(nameof(minute)); }
        if (round < 0 || round >= RoundsPerMinute) { throw new ArgumentOutOfRangeException(nameof(round)); }
        if (turn < 1 || turn > TurnsPerRound) { throw new ArgumentOutOfRangeException(nameof(turn)); }
        if (subTurn < 0 || subTurn >= TicksPerTurn) { throw new ArgumentOutOfRangeException(nameof(subTurn)); }

        return AddTicks(-TimeOfDay + hour * Calendar.TicksPerHour + minute * GameCalendar.TicksPerMinute
            + round * TicksPerRound + (turn - 1) * TicksPerTurn + subTurn);
    }
}

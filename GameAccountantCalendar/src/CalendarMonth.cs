namespace GameAccountantCalendar;
/// <summary>
/// One entry of a calendar's year: a month, or a holiday standing outside the months.
/// </summary>
/// <param name="Number">Position in the year, from 1.</param>
/// <param name="Name">Display name, e.g. "Frostwane".</param>
/// <param name="StartDay">First day of the year it covers, from 1, inclusive.</param>
/// <param name="EndDay">Last day of the year it covers, inclusive; equal to StartDay for a one-day holiday.</param>
/// <param name="AltName">A second name, or null.</param>
/// <param name="IsHoliday">A holiday is not counted as a month, and its days lose their weekday
/// when the calendar's holidays break the week cycle.</param>
/// <param name="StartingWeekday">When set, the week restarts on this weekday number at the first day.</param>
public sealed record CalendarMonth(int Number, string Name, int StartDay, int EndDay, string? AltName, bool IsHoliday, int? StartingWeekday);

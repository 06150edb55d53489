namespace GameAccountantCalendar;
/// <summary>
/// One day of a calendar's week.
/// </summary>
/// <param name="Number">Position in the week, from 1.</param>
/// <param name="Name">Display name, e.g. "Sunsday".</param>
/// <param name="AltName">A second name, or null.</param>
public sealed record CalendarWeekday(int Number, string Name, string? AltName);

namespace GameAccountantCalendar;
/// <summary>
/// Thrown when a calendar's shape cannot describe a year, e.g. months that leave a gap.
/// </summary>
public sealed class CalendarValidationException(string message) : Exception(message);

namespace GameAccountantCalendar;
/// <summary>
/// Ready-made calendars.
/// </summary>
public static class SampleCalendars
{
    /// <summary>
    /// Twelve 30-day months and five one-day festivals outside the week: 365 days, and 360
    /// weekdays a year. The data layer seeds its default calendar from this one, so any change
    /// here changes the seeded rows.
    /// </summary>
    public static GameCalendar CommonReckoning { get; } = new(
        "Common Reckoning",
        new CalendarMonth[]
        {
            new(1, "Frostwane", 1, 30, "Deep Winter", false, null),
            new(2, "Thawtide", 31, 60, null, false, null),
            new(3, "Firstplanting", 61, 61, null, true, null),
            new(4, "Seedfall", 62, 91, null, false, null),
            new(5, "Bloomrise", 92, 121, null, false, null),
            new(6, "Greentide", 122, 122, null, true, null),
            new(7, "Longlight", 123, 152, null, false, null),
            new(8, "Highsun", 153, 182, "Summertide", false, null),
            new(9, "Midyear", 183, 183, null, true, null),
            new(10, "Sunwane", 184, 213, null, false, null),
            new(11, "Harvestide", 214, 243, null, false, null),
            new(12, "Reaping", 244, 244, null, true, null),
            new(13, "Emberfall", 245, 274, null, false, null),
            new(14, "Duskmere", 275, 304, null, false, null),
            new(15, "Yearsend", 305, 305, null, true, null),
            new(16, "Coldreach", 306, 335, null, false, null),
            new(17, "Deepnight", 336, 365, null, false, null)
        },
        new CalendarWeekday[]
        {
            new(1, "Sunsday", null),
            new(2, "Moonsday", null),
            new(3, "Fireday", null),
            new(4, "Watersday", null),
            new(5, "Woodsday", null),
            new(6, "Ironsday", null),
            new(7, "Starsday", null)
        },
        hoursInDay: 24,
        minutesInHour: 60,
        startYear: 1,
        description: "A plain twelve-month year with five festival days, for demonstration and tests.",
        epochWeekday: 1,
        holidaysBreakWeekCycle: true);
}

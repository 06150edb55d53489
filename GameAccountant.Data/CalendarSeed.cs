/*
 * Projects the sample CommonReckoning calendar into seed rows for the campaign Campaign.SundayId,
 * with fixed IDs so every run yields identical rows. Row, Months and Weekdays are each built once,
 * when the type is first used.
 */
using GameAccountant.Domain;

namespace GameAccountant.Data
{
    public static class CalendarSeed
    {
        /// <summary>
        /// Static initializers run in textual order, so this must stay above Row, Months and
        /// Weekdays. Otherwise Project would read it before it is set.
        /// </summary>
        public static readonly Guid CommonReckoningId = Guid.Parse("e0000000-0000-0000-0000-000000000001");

        public static Calendar Row { get; } = Project(GameAccountantCalendar.SampleCalendars.CommonReckoning);

        public static CalendarMonth[] Months { get; } = ProjectMonths(GameAccountantCalendar.SampleCalendars.CommonReckoning);

        public static CalendarWeekday[] Weekdays { get; } = ProjectWeekdays(GameAccountantCalendar.SampleCalendars.CommonReckoning);

        /// <summary>
        /// The number fills the last 12 digits, so month 3 gives
        /// e1000000-0000-0000-0000-000000000003. A number too long for 12 digits makes Guid.Parse
        /// throw.
        /// </summary>
        private static Guid MonthId(int number) => Guid.Parse($"e1000000-0000-0000-0000-{number:d12}");

        private static Guid WeekdayId(int number) => Guid.Parse($"e2000000-0000-0000-0000-{number:d12}");

        /// <summary>
        /// EpochWeekday is copied as is, unlike Install, and Build reads a 0 as 1.
        /// </summary>
        private static Calendar Project(GameAccountantCalendar.GameCalendar source) => new()
        {
            Id = CommonReckoningId,
            CampaignId = Campaign.SundayId,
            Label = source.Label,
            Description = source.Description ?? string.Empty,
            Url = source.Url ?? string.Empty,
            WeekLength = source.WeekLength,
            NumMonths = source.MonthCount,
            NumHours = source.HoursInDay,
            NumMinutes = source.MinutesInHour,
            StartYear = source.StartYear,
            EpochWeekday = source.EpochWeekday,
            HolidaysBreakWeekCycle = source.HolidaysBreakWeekCycle
        };

        private static CalendarMonth[] ProjectMonths(GameAccountantCalendar.GameCalendar source)
            => source.Months.Select(m => new CalendarMonth
            {
                Id = MonthId(m.Number),
                CalendarId = CommonReckoningId,
                MonthNum = m.Number,
                MonthName = m.Name,
                AltName = m.AltName ?? string.Empty,
                IsHoliday = m.IsHoliday,
                StartDay = m.StartDay,
                EndDay = m.EndDay,
                StartingWeekday = m.StartingWeekday
            }).ToArray();

        private static CalendarWeekday[] ProjectWeekdays(GameAccountantCalendar.GameCalendar source)
            => source.Weekdays.Select(w => new CalendarWeekday
            {
                Id = WeekdayId(w.Number),
                CalendarId = CommonReckoningId,
                DayNum = w.Number,
                DayName = w.Name,
                AltName = w.AltName ?? string.Empty
            }).ToArray();
    }
}

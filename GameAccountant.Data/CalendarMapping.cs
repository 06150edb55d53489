/*
 * Converts stored calendar rows into library GameCalendar objects, moves a campaign's clock and
 * installs a replacement calendar. Reads go through ForCampaign or ById into Build, which
 * validates the months before constructing the calendar. The clock is the campaign's GameTime tick
 * count: Now decodes it through the campaign's calendar, and the Begin and NextTick methods read
 * Now, move the date and save it through Commit and SetNow. Install soft-deletes the old
 * calendars, writes the new rows and keeps the clock only when an old calendar's year shape
 * matches.
 */
using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data
{
    public static class CalendarMapping
    {
        private const int FirstTurn = 1;

        /// <summary>
        /// Returns null when the campaign has no calendar row, which Now and the methods built on
        /// it treat as a campaign without a clock.
        /// </summary>
        public static GameAccountantCalendar.GameCalendar? ForCampaign(GameDb db, Guid campaignId)
        {
            ArgumentNullException.ThrowIfNull(db);

            var row = db.Calendars.AsNoTracking().FirstOrDefault(c => c.CampaignId == campaignId);
            return row is null ? null : Build(db, row);
        }

        public static GameAccountantCalendar.GameCalendar? ById(GameDb db, Guid calendarId)
        {
            ArgumentNullException.ThrowIfNull(db);

            var row = db.Calendars.AsNoTracking().FirstOrDefault(c => c.Id == calendarId);
            return row is null ? null : Build(db, row);
        }

        public static GameAccountantCalendar.GameCalendar Build(GameDb db, Calendar row)
        {
            ArgumentNullException.ThrowIfNull(db);
            ArgumentNullException.ThrowIfNull(row);

            // AsEnumerable makes the ToLibrary conversion run in memory after the ordered query,
            // so the library gets months in MonthNum order and weekdays in DayNum order.
            var months = db.CalendarMonths.AsNoTracking()
                .Where(m => m.CalendarId == row.Id)
                .OrderBy(m => m.MonthNum)
                .AsEnumerable()
                .Select(ToLibrary)
                .ToList();

            var weekdays = db.CalendarWeekdays.AsNoTracking()
                .Where(w => w.CalendarId == row.Id)
                .OrderBy(w => w.DayNum)
                .AsEnumerable()
                .Select(ToLibrary)
                .ToList();

            if (months.Count == 0)
            {
                throw new GameAccountantCalendar.CalendarValidationException(
                    $"Calendar '{row.Label}' has no months in the save file, so it describes no year at all.");
            }

            // Holiday months do not count toward NumMonths, and zero skips the check: with
            // NumMonths 12, twelve regular months plus five holidays pass, while eleven regular
            // months throw.
            var assigned = months.Count(m => !m.IsHoliday);
            if (row.NumMonths != 0 && row.NumMonths != assigned)
            {
                throw new GameAccountantCalendar.CalendarValidationException(
                    $"Calendar '{row.Label}' records {row.NumMonths} months but {assigned} are stored against it.");
            }

            // A stored EpochWeekday of 0 is read as weekday 1, and blank description or URL
            // strings become null through Nullable.
            return new GameAccountantCalendar.GameCalendar(
                row.Label,
                months,
                weekdays,
                row.NumHours,
                row.NumMinutes,
                row.StartYear,
                description: Nullable(row.Description),
                url: Nullable(row.Url),
                epochWeekday: row.EpochWeekday == 0 ? 1 : row.EpochWeekday,
                holidaysBreakWeekCycle: row.HolidaysBreakWeekCycle,
                id: row.Id,
                campaignId: row.CampaignId ?? default);
        }

        /// <summary>
        /// Blank alternative names become null, and a starting weekday of either null or 0 also
        /// maps to null.
        /// </summary>
        private static GameAccountantCalendar.CalendarMonth ToLibrary(CalendarMonth month)
            => new(
                Number: month.MonthNum,
                Name: month.MonthName,
                StartDay: month.StartDay,
                EndDay: month.EndDay,
                AltName: Nullable(month.AltName),
                IsHoliday: month.IsHoliday,
                StartingWeekday: month.StartingWeekday is null or 0 ? null : month.StartingWeekday);

        private static GameAccountantCalendar.CalendarWeekday ToLibrary(CalendarWeekday weekday)
            => new(weekday.DayNum, weekday.DayName, Nullable(weekday.AltName));

        /// <summary>
        /// Single throws if the campaign row is missing even though a calendar was found for it.
        /// </summary>
        public static GameAccountantCalendar.GameDate? Now(GameDb db, Guid campaignId)
        {
            ArgumentNullException.ThrowIfNull(db);

            var calendar = ForCampaign(db, campaignId);
            if (calendar is null) return null;

            long ticks = db.Campaigns.AsNoTracking().Single(c => c.Id == campaignId).GameTime;
            return calendar.FromTicks(ticks);
        }

        /// <summary>
        /// The date must come from the calendar row found here for the campaign, because ToInt64
        /// encodes ticks in that calendar's terms and another calendar would read them as a
        /// different day. The change is saved at once.
        /// </summary>
        public static void SetNow(GameDb db, Guid campaignId, GameAccountantCalendar.GameDate now)
        {
            ArgumentNullException.ThrowIfNull(db);

            var calendar = db.Calendars.FirstOrDefault(c => c.CampaignId == campaignId)
                ?? throw new InvalidOperationException("This campaign keeps no calendar, so it has no clock to set.");

            if (now.Calendar.Id != calendar.Id)
            {
                throw new ArgumentException(
                    "That date belongs to a different calendar, where the same tick is a different day.",
                    nameof(now));
            }

            db.Campaigns.Single(c => c.Id == campaignId).GameTime = now.ToInt64();
            db.SaveChanges();
        }

        /// <summary>
        /// Hour, minute and round are taken from the advanced date, not the original, so whatever
        /// AddRounds changed is kept while the turn restarts at FirstTurn and the last field is
        /// zeroed.
        /// </summary>
        public static GameAccountantCalendar.GameDate? BeginRound(GameDb db, Guid campaignId)
        {
            ArgumentNullException.ThrowIfNull(db);

            // Without a calendar there is no clock, so null is returned and nothing is saved.
            if (Now(db, campaignId) is not { } now) return null;
            var advanced = now.AddRounds(1);
            return Commit(db, campaignId, advanced.WithTime(advanced.Hour, advanced.Minute, advanced.Round, FirstTurn, 0));
        }

        public static GameAccountantCalendar.GameDate? BeginTurn(GameDb db, Guid campaignId)
        {
            ArgumentNullException.ThrowIfNull(db);

            if (Now(db, campaignId) is not { } now) return null;
            return Commit(db, campaignId, now.AddTurns(1));
        }

        /// <summary>
        /// Time does not advance here: the turn is reset to FirstTurn with the last field zeroed,
        /// and everything else stays.
        /// </summary>
        public static GameAccountantCalendar.GameDate? BeginEncounter(GameDb db, Guid campaignId)
        {
            ArgumentNullException.ThrowIfNull(db);

            if (Now(db, campaignId) is not { } now) return null;
            return Commit(db, campaignId, now.WithTime(now.Hour, now.Minute, now.Round, FirstTurn, 0));
        }

        public static long? NextTick(GameDb db, Guid campaignId)
        {
            ArgumentNullException.ThrowIfNull(db);

            if (Now(db, campaignId) is not { } now) return null;
            return Commit(db, campaignId, now.AddTicks(1)).ToInt64();
        }

        /// <summary>
        /// Returns the same date it saved, so callers hand back exactly what was stored.
        /// </summary>
        private static GameAccountantCalendar.GameDate Commit(GameDb db, Guid campaignId, GameAccountantCalendar.GameDate moved)
        {
            SetNow(db, campaignId, moved);
            return moved;
        }

        public static Calendar Install(GameDb db, Guid campaignId, GameAccountantCalendar.GameCalendar source)
        {
            ArgumentNullException.ThrowIfNull(db);
            ArgumentNullException.ThrowIfNull(source);

            // One timestamp marks every replaced calendar, so all rows retired by one install
            // share the same DeletedUtc.
            var when = DateTime.UtcNow;
            var campaign = db.Campaigns.Single(c => c.Id == campaignId);
            bool shapeKept = false;

            // Old calendars are stamped rather than removed, and shapeKept becomes true if any of
            // them has the same year shape as the new one.
            foreach (var existing in db.Calendars.Where(c => c.CampaignId == campaignId).ToList())
            {
                shapeKept |= SameYearShape(db, existing, source);
                existing.DeletedUtc = when;
            }

            var calendarId = Guid.NewGuid();

            // Blank description, URL and alt names are stored as empty strings, which Nullable
            // turns back into null when Build reads them.
            var row = new Calendar
            {
                Id = calendarId,
                CampaignId = campaignId,
                Label = source.Label,
                Description = source.Description ?? string.Empty,
                Url = source.Url ?? string.Empty,
                WeekLength = source.WeekLength,
                NumMonths = source.MonthCount,
                NumHours = source.HoursInDay,
                NumMinutes = source.MinutesInHour,
                StartYear = source.StartYear,
                EpochWeekday = source.EpochWeekday == 0 ? 1 : source.EpochWeekday,
                HolidaysBreakWeekCycle = source.HolidaysBreakWeekCycle
            };

            db.Calendars.Add(row);

            db.CalendarMonths.AddRange(source.Months.Select(m => new CalendarMonth
            {
                Id = Guid.NewGuid(),
                CalendarId = calendarId,
                MonthNum = m.Number,
                MonthName = m.Name,
                AltName = m.AltName ?? string.Empty,
                IsHoliday = m.IsHoliday,
                StartDay = m.StartDay,
                EndDay = m.EndDay,
                StartingWeekday = m.StartingWeekday
            }));

            db.CalendarWeekdays.AddRange(source.Weekdays.Select(w => new CalendarWeekday
            {
                Id = Guid.NewGuid(),
                CalendarId = calendarId,
                DayNum = w.Number,
                DayName = w.Name,
                AltName = w.AltName ?? string.Empty
            }));

            campaign.CalendarId = calendarId;

            // With a replaced calendar of 365 days, 24 hours, 60 minutes and the same start year,
            // a new 365-day, 24-hour, 60-minute calendar keeps GameTime. Any other shape restarts
            // it at 0.
            if (!shapeKept)
            {
                campaign.GameTime = 0;
            }

            // A single SaveChanges commits the soft-deletes, the new rows and the campaign changes
            // together.
            db.SaveChanges();

            return row;
        }

        /// <summary>
        /// The largest EndDay among the old calendar's months is taken as its year length. With no
        /// months this is 0, which matches only a zero-day year.
        /// </summary>
        private static bool SameYearShape(GameDb db, Calendar existing, GameAccountantCalendar.GameCalendar source)
        {
            int highestDay = db.CalendarMonths.Where(m => m.CalendarId == existing.Id).Max(m => (int?)m.EndDay) ?? 0;

            return highestDay == source.DaysInYear &&
                   existing.NumHours == source.HoursInDay &&
                   existing.NumMinutes == source.MinutesInHour &&
                   existing.StartYear == source.StartYear;
        }

        private static string? Nullable(string? value)
            => string.IsNullOrWhiteSpace(value) ? null : value;
    }
}

/*
 * Adds a per-campaign calendar schema and seeds one example calendar. Up creates a calendar table
 * that can link to a campaign, plus month and weekday tables whose rows each belong to one
 * calendar. It then seeds a 365-day calendar with seventeen month rows and seven weekdays, and
 * links one existing campaign row to that calendar. The unique indexes are built only after the
 * seed rows exist, so the seed data must already satisfy them. Down drops the child tables before
 * their parent and then clears the campaign's calendar link.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddCalendarTables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Calendar header table: GUIDs and timestamps are stored as TEXT and booleans as
            // INTEGER. deleted_utc is the only nullable timestamp; a non-null value marks a
            // soft-deleted row, which the campaign index below ignores. campaign_id is nullable,
            // so a calendar can exist without any campaign. num_months, week_length and
            // epoch_weekday describe the structure whose detail rows live in gt_month and
            // gt_weekday, and no constraint here ties those counts to the number of detail rows.
            migrationBuilder.CreateTable(
                name: "gt_calendar",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description = table.Column<string>(type: "TEXT", nullable: false),
                    epoch_weekday = table.Column<int>(type: "INTEGER", nullable: false),
                    holidays_break_week_cycle = table.Column<bool>(type: "INTEGER", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    num_hours = table.Column<int>(type: "INTEGER", nullable: false),
                    num_minutes = table.Column<int>(type: "INTEGER", nullable: false),
                    num_months = table.Column<int>(type: "INTEGER", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    start_year = table.Column<int>(type: "INTEGER", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    url = table.Column<string>(type: "TEXT", nullable: false),
                    week_length = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_gt_calendar", x => x.id);
                    // No onDelete is given for the campaign link, unlike the month and weekday
                    // links below. The builder's default of no referential action applies, so a
                    // calendar is not removed along with its campaign.
                    table.ForeignKey(
                        name: "FK_gt_calendar_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id");
                });

            // Each month row covers an inclusive range of day-of-year numbers from start_day to
            // end_day. Festival days are held as month rows of their own, flagged with is_holiday.
            // month_num orders the rows within their calendar and is unique per calendar through
            // the index below. starting_weekday is nullable and is left null in every seeded row.
            migrationBuilder.CreateTable(
                name: "gt_month",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    alt_name = table.Column<string>(type: "TEXT", nullable: false),
                    gt_calendar_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    end_day = table.Column<int>(type: "INTEGER", nullable: false),
                    is_holiday = table.Column<bool>(type: "INTEGER", nullable: false),
                    month_name = table.Column<string>(type: "TEXT", nullable: false),
                    month_num = table.Column<int>(type: "INTEGER", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    start_day = table.Column<int>(type: "INTEGER", nullable: false),
                    starting_weekday = table.Column<int>(type: "INTEGER", nullable: true),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_gt_month", x => x.id);
                    // Cascade applies only to a hard delete of the calendar row. Setting
                    // deleted_utc on a calendar leaves its month rows as they are.
                    table.ForeignKey(
                        name: "FK_gt_month_gt_calendar_gt_calendar_id",
                        column: x => x.gt_calendar_id,
                        principalTable: "gt_calendar",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // One row per day of the week, ordered by day_num, which is unique within a calendar
            // through the index below.
            migrationBuilder.CreateTable(
                name: "gt_weekday",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    alt_name = table.Column<string>(type: "TEXT", nullable: false),
                    gt_calendar_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    day_name = table.Column<string>(type: "TEXT", nullable: false),
                    day_num = table.Column<int>(type: "INTEGER", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_gt_weekday", x => x.id);
                    // As with months, hard-deleting a calendar removes its weekdays, while
                    // soft-deleting it does not.
                    table.ForeignKey(
                        name: "FK_gt_weekday_gt_calendar_gt_calendar_id",
                        column: x => x.gt_calendar_id,
                        principalTable: "gt_calendar",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Points the existing campaign row at the calendar inserted next. That calendar's
            // campaign_id points back at the same campaign, so the two rows link in both
            // directions. Only the row with this exact key is changed, and this update runs before
            // the calendar row itself is inserted.
            migrationBuilder.UpdateData(
                table: "campaign",
                keyColumn: "id",
                keyValue: new Guid("c0000000-0000-0000-0000-000000000002"),
                column: "calendar_id",
                value: new Guid("e0000000-0000-0000-0000-000000000001"));

            // Seeds the example calendar with a seven-day week, 24 hours of 60 minutes, and years
            // counted from 1. Its epoch_weekday of 1 matches day_num 1 of the weekday rows. Both
            // timestamps are the smallest DateTime value with Unspecified kind. num_months is 12,
            // which equals the count of ordinary months. Seventeen month rows follow because the
            // five festival days are rows of their own.
            migrationBuilder.InsertData(
                table: "gt_calendar",
                columns: new[] { "id", "campaign_id", "created_utc", "deleted_utc", "description", "epoch_weekday", "holidays_break_week_cycle", "label", "num_hours", "num_minutes", "num_months", "origin_node_id", "start_year", "updated_utc", "url", "week_length" },
                values: new object[] { new Guid("e0000000-0000-0000-0000-000000000001"), new Guid("c0000000-0000-0000-0000-000000000002"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A plain twelve-month year with five festival days, for demonstration and tests.", 1, true, "Common Reckoning", 24, 60, 12, new Guid("00000000-0000-0000-0000-000000000000"), 1, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "", 7 });

            // Months tile days 1 to 365 with no gaps or overlaps. Each ordinary month spans 30
            // days, and each festival row is a single day where start_day equals end_day. For
            // example, Thawtide covers days 31 to 60, the festival Firstplanting is day 61 alone,
            // and Seedfall resumes at day 62 and runs through 91. Twelve 30-day months plus five
            // one-day festivals at month_num 3, 6, 9, 12 and 15 give 12 × 30 + 5 = 365. Because
            // festival rows take their own month_num slots in sequence, month_num runs from 1 to
            // 17.
            migrationBuilder.InsertData(
                table: "gt_month",
                columns: new[] { "id", "alt_name", "gt_calendar_id", "created_utc", "deleted_utc", "end_day", "is_holiday", "month_name", "month_num", "origin_node_id", "start_day", "starting_weekday", "updated_utc" },
                values: new object[,]
                {
                    { new Guid("e1000000-0000-0000-0000-000000000001"), "Deep Winter", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 30, false, "Frostwane", 1, new Guid("00000000-0000-0000-0000-000000000000"), 1, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000002"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 60, false, "Thawtide", 2, new Guid("00000000-0000-0000-0000-000000000000"), 31, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000003"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 61, true, "Firstplanting", 3, new Guid("00000000-0000-0000-0000-000000000000"), 61, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000004"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 91, false, "Seedfall", 4, new Guid("00000000-0000-0000-0000-000000000000"), 62, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000005"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 121, false, "Bloomrise", 5, new Guid("00000000-0000-0000-0000-000000000000"), 92, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000006"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 122, true, "Greentide", 6, new Guid("00000000-0000-0000-0000-000000000000"), 122, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000007"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 152, false, "Longlight", 7, new Guid("00000000-0000-0000-0000-000000000000"), 123, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000008"), "Summertide", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 182, false, "Highsun", 8, new Guid("00000000-0000-0000-0000-000000000000"), 153, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000009"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 183, true, "Midyear", 9, new Guid("00000000-0000-0000-0000-000000000000"), 183, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000010"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 213, false, "Sunwane", 10, new Guid("00000000-0000-0000-0000-000000000000"), 184, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000011"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 243, false, "Harvestide", 11, new Guid("00000000-0000-0000-0000-000000000000"), 214, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000012"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 244, true, "Reaping", 12, new Guid("00000000-0000-0000-0000-000000000000"), 244, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000013"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 274, false, "Emberfall", 13, new Guid("00000000-0000-0000-0000-000000000000"), 245, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000014"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 304, false, "Duskmere", 14, new Guid("00000000-0000-0000-0000-000000000000"), 275, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000015"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 305, true, "Yearsend", 15, new Guid("00000000-0000-0000-0000-000000000000"), 305, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000016"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 335, false, "Coldreach", 16, new Guid("00000000-0000-0000-0000-000000000000"), 306, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e1000000-0000-0000-0000-000000000017"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 365, false, "Deepnight", 17, new Guid("00000000-0000-0000-0000-000000000000"), 336, null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) }
                });

            // Seven weekdays numbered 1 to 7, matching the calendar's week_length of 7. Sunsday
            // carries day_num 1, which is the value stored in epoch_weekday.
            migrationBuilder.InsertData(
                table: "gt_weekday",
                columns: new[] { "id", "alt_name", "gt_calendar_id", "created_utc", "day_name", "day_num", "deleted_utc", "origin_node_id", "updated_utc" },
                values: new object[,]
                {
                    { new Guid("e2000000-0000-0000-0000-000000000001"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "Sunsday", 1, null, new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e2000000-0000-0000-0000-000000000002"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "Moonsday", 2, null, new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e2000000-0000-0000-0000-000000000003"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "Fireday", 3, null, new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e2000000-0000-0000-0000-000000000004"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "Watersday", 4, null, new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e2000000-0000-0000-0000-000000000005"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "Woodsday", 5, null, new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e2000000-0000-0000-0000-000000000006"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "Ironsday", 6, null, new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("e2000000-0000-0000-0000-000000000007"), "", new Guid("e0000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "Starsday", 7, null, new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) }
                });

            // Partial unique index over rows whose deleted_utc is null. Among those rows, a
            // campaign can have at most one calendar. Soft-deleted calendars for the same campaign
            // are exempt, so a new calendar can be added for a campaign once its old one has been
            // soft-deleted.
            migrationBuilder.CreateIndex(
                name: "IX_gt_calendar_campaign_id",
                table: "gt_calendar",
                column: "campaign_id",
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // Month numbers are unique within a calendar. This index has no deleted_utc filter, so
            // a soft-deleted month still occupies its month_num, and another row with the same
            // number in that calendar is rejected. The index is created after the seed insert, so
            // the seed's month_num values 1 to 17 must already be distinct per calendar.
            migrationBuilder.CreateIndex(
                name: "IX_gt_month_gt_calendar_id_month_num",
                table: "gt_month",
                columns: new[] { "gt_calendar_id", "month_num" },
                unique: true);

            // Same rule for weekdays: day_num is unique per calendar, including soft-deleted rows,
            // because there is no filter.
            migrationBuilder.CreateIndex(
                name: "IX_gt_weekday_gt_calendar_id_day_num",
                table: "gt_weekday",
                columns: new[] { "gt_calendar_id", "day_num" },
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Months and weekdays are dropped before gt_calendar because both hold foreign keys to
            // it. Dropping a table also removes its indexes, so those indexes need no separate
            // drop.
            migrationBuilder.DropTable(
                name: "gt_month");

            migrationBuilder.DropTable(
                name: "gt_weekday");

            // The parent table goes last, once nothing references it.
            migrationBuilder.DropTable(
                name: "gt_calendar");

            // Clears the calendar link that Up set on the seeded campaign row. This runs after the
            // calendar table is gone, leaving that campaign with no calendar.
            migrationBuilder.UpdateData(
                table: "campaign",
                keyColumn: "id",
                keyValue: new Guid("c0000000-0000-0000-0000-000000000002"),
                column: "calendar_id",
                value: null);
        }
    }
}

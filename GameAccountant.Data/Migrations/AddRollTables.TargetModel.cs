/*
 * Records, for the AddRollTables migration, the full EF Core model the database should match once
 * the migration has run: each entity's columns, keys, indexes, table names, seed rows and
 * relationships. Entity types and properties are named by string rather than through lambdas over
 * the domain classes, so this description does not follow later edits to those classes. First,
 * properties, keys, indexes, tables and seeds are declared for every entity type. A second series
 * of Entity calls then adds the foreign keys, so each relationship names a type already declared
 * above.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using GameAccountant.Data;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    public partial class AddRollTables : Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The ProductVersion annotation is metadata only; it maps to no table or column.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.11");

            // The actor table has a non-nullable ActorTypeId and a nullable CampaignId. That
            // difference is what lets the relationship section at the end attach one required and
            // one optional foreign key.
            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    // ValueGeneratedOnAdd lets EF Core supply a Guid when an actor is inserted
                    // without one. The seed rows below still carry fixed ids, because seeding
                    // needs explicit keys.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // A non-nullable Guid, so every actor row must name an actor type; the
                    // relationship added at the end makes that link required and cascading.
                    b.Property<Guid>("ActorTypeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_type_id");

                    // Guid? makes campaign_id nullable, which lets the Campaign relationship
                    // further down be optional.
                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    // Both seeded actors leave CreatedUtc and UpdatedUtc at DateTime's default
                    // value, because nothing in the seeds sets a real timestamp.
                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<int>("Damage")
                        .HasColumnType("INTEGER")
                        .HasColumnName("damage");

                    // DeletedUtc is nullable. A null value marks a live row, and the filtered
                    // index below looks only at such rows.
                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // With IsRequired, the column is NOT NULL, so both seeds set Description
                    // explicitly.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    // The seeds give each actor its own HpMax and start both with Damage 0.
                    b.Property<int>("HpMax")
                        .HasColumnType("INTEGER")
                        .HasColumnName("hp_max");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_active");

                    b.Property<bool>("IsTemplate")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_template");

                    // Label is NOT NULL and takes part in the filtered unique index with
                    // CampaignId.
                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    // The key is Id, stored as TEXT like every other Guid column in this model.
                    b.HasKey("Id");

                    // The composite index below leads with CampaignId, so lookups and cascades by
                    // ActorTypeId need this separate index.
                    b.HasIndex("ActorTypeId");

                    // Both seeded actors share the same CampaignId but have different Labels, so
                    // both fit this index. A third live actor in that campaign reusing either
                    // label would fail at insert.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // The second argument passes a null schema, so the table goes in the
                    // database's default schema.
                    b.ToTable("actor", (string)null);

                    // Both seeded actors reference the actor type and campaign that are seeded
                    // later in this method under the same ids. EF Core orders seed inserts by
                    // foreign-key dependency, so the order of the blocks here does not matter.
                    b.HasData(
                        new
                        {
                            Id = new Guid("40000000-0000-0000-0000-000000000001"),
                            ActorTypeId = new Guid("d0000000-0000-0000-0000-000000000001"),
                            CampaignId = new Guid("c0000000-0000-0000-0000-000000000002"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Damage = 0,
                            Description = "",
                            HpMax = 45,
                            IsActive = true,
                            IsTemplate = false,
                            Label = "Boudicca",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("40000000-0000-0000-0000-000000000002"),
                            ActorTypeId = new Guid("d0000000-0000-0000-0000-000000000001"),
                            CampaignId = new Guid("c0000000-0000-0000-0000-000000000002"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Damage = 0,
                            Description = "",
                            HpMax = 29,
                            IsActive = true,
                            IsTemplate = false,
                            Label = "Mr. Jebb",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            // ActorAbility has no seed rows, so its table starts empty.
            modelBuilder.Entity("GameAccountant.Domain.ActorAbility", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // A non-nullable Guid, matching the required, cascading relationship to
                    // CampaignAbility added at the end.
                    b.Property<Guid>("AbilityId")
                        .HasColumnType("TEXT")
                        .HasColumnName("ability_id");

                    // Also non-nullable: every link needs its actor, and deleting that actor
                    // deletes the link.
                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // The two payload fields are a bool flag and an int score, both stored as
                    // INTEGER.
                    b.Property<bool>("SaveProficient")
                        .HasColumnType("INTEGER")
                        .HasColumnName("save_proficient");

                    b.Property<int>("Score")
                        .HasColumnType("INTEGER")
                        .HasColumnName("score");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // The unique index below leads with ActorId and cannot serve lookups or
                    // cascade deletes by ability alone, hence this extra index.
                    b.HasIndex("AbilityId");

                    // This index has no deleted_utc filter, so a soft-deleted link still occupies
                    // its actor and ability pair, and adding the same pair again fails.
                    b.HasIndex("ActorId", "AbilityId")
                        .IsUnique();

                    // The table name, actor_ability, is snake_case like the rest of this model.
                    b.ToTable("actor_ability", (string)null);
                });

            // Skill rows identify a skill by name only; no foreign key is attached to SkillName.
            modelBuilder.Entity("GameAccountant.Domain.ActorSkill", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<bool>("HasExpertise")
                        .HasColumnType("INTEGER")
                        .HasColumnName("has_expertise");

                    // IsProficient and HasExpertise are independent bool columns with no
                    // constraint between them.
                    b.Property<bool>("IsProficient")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_proficient");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // SkillName is NOT NULL and forms the second half of the unique key below.
                    b.Property<string>("SkillName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("skill_name");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // This index is unfiltered: one row per actor and skill name, whether or not
                    // that row is soft-deleted.
                    b.HasIndex("ActorId", "SkillName")
                        .IsUnique();

                    b.ToTable("actor_skill", (string)null);
                });

            // The actor_type table is the catalogue that every actor must reference. Deleting a
            // type cascades to its actors, and from them on to their dependent rows.
            modelBuilder.Entity("GameAccountant.Domain.ActorType", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // A nullable column. No foreign key in the relationship section uses it, so
                    // the database does not check it against campaign rows.
                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    // Label is NOT NULL, but unlike the campaign and actor labels it has no unique
                    // index here.
                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    // The key is Id. Beyond the primary key, this table gets no index.
                    b.HasKey("Id");

                    b.ToTable("actor_type", (string)null);

                    // Three actor types are seeded. Both seeded actors reference the first one.
                    b.HasData(
                        new
                        {
                            Id = new Guid("d0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Description = "",
                            Label = "Player Character",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("d0000000-0000-0000-0000-000000000002"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Description = "",
                            Label = "Non-Player Character",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("d0000000-0000-0000-0000-000000000003"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Description = "",
                            Label = "Monster",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            // The gt_calendar table holds calendars. A campaign can own at most one live calendar
            // through the filtered unique index on CampaignId below.
            modelBuilder.Entity("GameAccountant.Domain.Calendar", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Guid? keeps the calendar's link to a campaign optional, matching the
                    // relationship added at the end with no cascade.
                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    // The seed stores 1 for EpochWeekday.
                    b.Property<int>("EpochWeekday")
                        .HasColumnType("INTEGER")
                        .HasColumnName("epoch_weekday");

                    // HolidaysBreakWeekCycle is a bool stored as INTEGER; the seed sets it to
                    // true.
                    b.Property<bool>("HolidaysBreakWeekCycle")
                        .HasColumnType("INTEGER")
                        .HasColumnName("holidays_break_week_cycle");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    // The seed gives NumHours 24 and NumMinutes 60.
                    b.Property<int>("NumHours")
                        .HasColumnType("INTEGER")
                        .HasColumnName("num_hours");

                    b.Property<int>("NumMinutes")
                        .HasColumnType("INTEGER")
                        .HasColumnName("num_minutes");

                    // The seeded value 12 equals the number of seeded months with IsHoliday false.
                    // The five holiday months bring the calendar's gt_month rows to 17.
                    b.Property<int>("NumMonths")
                        .HasColumnType("INTEGER")
                        .HasColumnName("num_months");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<int>("StartYear")
                        .HasColumnType("INTEGER")
                        .HasColumnName("start_year");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    // Url is NOT NULL, so a calendar without a link still has to store a string.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("url");

                    // The seed sets WeekLength to 7, matching the seven gt_weekday rows seeded for
                    // this calendar.
                    b.Property<int>("WeekLength")
                        .HasColumnType("INTEGER")
                        .HasColumnName("week_length");

                    b.HasKey("Id");

                    // Example: a second live calendar for a campaign fails at insert. It succeeds
                    // once the first calendar has deleted_utc set, because the filter drops that
                    // row from the index.
                    b.HasIndex("CampaignId")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("gt_calendar", (string)null);

                    // The seeded calendar points at the Sunday campaign, and that campaign's
                    // CalendarId points back here. In this model only calendar.campaign_id is a
                    // foreign key, so the campaign row is inserted before the calendar.
                    b.HasData(
                        new
                        {
                            Id = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CampaignId = new Guid("c0000000-0000-0000-0000-000000000002"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Description = "A plain twelve-month year with five festival days, for demonstration and tests.",
                            EpochWeekday = 1,
                            HolidaysBreakWeekCycle = true,
                            Label = "Common Reckoning",
                            NumHours = 24,
                            NumMinutes = 60,
                            NumMonths = 12,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartYear = 1,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Url = "",
                            WeekLength = 7
                        });
                });

            // The gt_month table stores months as inclusive day ranges within the year, each
            // beginning one day after the previous ends. Deleting a calendar cascades to its
            // months.
            modelBuilder.Entity("GameAccountant.Domain.CalendarMonth", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // AltName is NOT NULL, so every seed supplies it; two of the seeded months
                    // carry a distinct alternate name.
                    b.Property<string>("AltName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("alt_name");

                    // The column is gt_calendar_id. It is a non-nullable Guid, which matches the
                    // required, cascading relationship to Calendar added at the end.
                    b.Property<Guid>("CalendarId")
                        .HasColumnType("TEXT")
                        .HasColumnName("gt_calendar_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<int>("EndDay")
                        .HasColumnType("INTEGER")
                        .HasColumnName("end_day");

                    // Every seeded month with IsHoliday true has StartDay equal to EndDay, making
                    // it a one-day month.
                    b.Property<bool>("IsHoliday")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_holiday");

                    b.Property<string>("MonthName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("month_name");

                    // MonthNum is unique within a calendar through the index below; the seeds use
                    // 1 to 17, holidays included.
                    b.Property<int>("MonthNum")
                        .HasColumnType("INTEGER")
                        .HasColumnName("month_num");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<int>("StartDay")
                        .HasColumnType("INTEGER")
                        .HasColumnName("start_day");

                    // An int? column; no seeded month sets it, so it stays null for all of them.
                    b.Property<int?>("StartingWeekday")
                        .HasColumnType("INTEGER")
                        .HasColumnName("starting_weekday");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // This index is unfiltered, so even a soft-deleted month blocks a new month
                    // with the same number in that calendar.
                    b.HasIndex("CalendarId", "MonthNum")
                        .IsUnique();

                    b.ToTable("gt_month", (string)null);

                    // Trace of the seeds: 1–30, 31–60, day 61 as a holiday, 62–91, 92–121, day
                    // 122, 123–152, 153–182, day 183, 184–213, 214–243, day 244, 245–274, 275–304,
                    // day 305, 306–335, 336–365. That is twelve 30-day months (360 days) plus five
                    // one-day holidays, 365 days in all.
                    b.HasData(
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000001"),
                            AltName = "Deep Winter",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 30,
                            IsHoliday = false,
                            MonthName = "Frostwane",
                            MonthNum = 1,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 1,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000002"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 60,
                            IsHoliday = false,
                            MonthName = "Thawtide",
                            MonthNum = 2,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 31,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000003"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 61,
                            IsHoliday = true,
                            MonthName = "Firstplanting",
                            MonthNum = 3,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 61,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000004"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 91,
                            IsHoliday = false,
                            MonthName = "Seedfall",
                            MonthNum = 4,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 62,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000005"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 121,
                            IsHoliday = false,
                            MonthName = "Bloomrise",
                            MonthNum = 5,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 92,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000006"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 122,
                            IsHoliday = true,
                            MonthName = "Greentide",
                            MonthNum = 6,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 122,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000007"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 152,
                            IsHoliday = false,
                            MonthName = "Longlight",
                            MonthNum = 7,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 123,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000008"),
                            AltName = "Summertide",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 182,
                            IsHoliday = false,
                            MonthName = "Highsun",
                            MonthNum = 8,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 153,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000009"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 183,
                            IsHoliday = true,
                            MonthName = "Midyear",
                            MonthNum = 9,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 183,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000010"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 213,
                            IsHoliday = false,
                            MonthName = "Sunwane",
                            MonthNum = 10,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 184,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000011"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 243,
                            IsHoliday = false,
                            MonthName = "Harvestide",
                            MonthNum = 11,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 214,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000012"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 244,
                            IsHoliday = true,
                            MonthName = "Reaping",
                            MonthNum = 12,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 244,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000013"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 274,
                            IsHoliday = false,
                            MonthName = "Emberfall",
                            MonthNum = 13,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 245,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000014"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 304,
                            IsHoliday = false,
                            MonthName = "Duskmere",
                            MonthNum = 14,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 275,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000015"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 305,
                            IsHoliday = true,
                            MonthName = "Yearsend",
                            MonthNum = 15,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 305,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000016"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 335,
                            IsHoliday = false,
                            MonthName = "Coldreach",
                            MonthNum = 16,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 306,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e1000000-0000-0000-0000-000000000017"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            EndDay = 365,
                            IsHoliday = false,
                            MonthName = "Deepnight",
                            MonthNum = 17,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            StartDay = 336,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            // The gt_weekday table holds a calendar's days of the week. Each calendar can have at
            // most one row per DayNum, and deleting the calendar deletes its weekdays.
            modelBuilder.Entity("GameAccountant.Domain.CalendarWeekday", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // AltName is NOT NULL, so every seeded weekday supplies a value.
                    b.Property<string>("AltName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("alt_name");

                    // Same gt_calendar_id column naming as gt_month, and the same required cascade
                    // from Calendar.
                    b.Property<Guid>("CalendarId")
                        .HasColumnType("TEXT")
                        .HasColumnName("gt_calendar_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<string>("DayName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("day_name");

                    // DayNum is unique per calendar; the seeds use 1 to 7, one per day of the
                    // seeded week length.
                    b.Property<int>("DayNum")
                        .HasColumnType("INTEGER")
                        .HasColumnName("day_num");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // This index is unfiltered: a soft-deleted weekday still holds its DayNum.
                    b.HasIndex("CalendarId", "DayNum")
                        .IsUnique();

                    b.ToTable("gt_weekday", (string)null);

                    // Seven weekdays are seeded for the one seeded calendar, in DayNum order.
                    b.HasData(
                        new
                        {
                            Id = new Guid("e2000000-0000-0000-0000-000000000001"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            DayName = "Sunsday",
                            DayNum = 1,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e2000000-0000-0000-0000-000000000002"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            DayName = "Moonsday",
                            DayNum = 2,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e2000000-0000-0000-0000-000000000003"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            DayName = "Fireday",
                            DayNum = 3,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e2000000-0000-0000-0000-000000000004"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            DayName = "Watersday",
                            DayNum = 4,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e2000000-0000-0000-0000-000000000005"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            DayName = "Woodsday",
                            DayNum = 5,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e2000000-0000-0000-0000-000000000006"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            DayName = "Ironsday",
                            DayNum = 6,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("e2000000-0000-0000-0000-000000000007"),
                            AltName = "",
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            DayName = "Starsday",
                            DayNum = 7,
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            // The campaign table. Abilities depend on a campaign with a cascade, while actors and
            // calendars refer to one without a cascade.
            modelBuilder.Entity("GameAccountant.Domain.Campaign", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // A nullable column. No foreign key in the relationship section uses it; only
                    // calendar.campaign_id links the two tables.
                    b.Property<Guid?>("CalendarId")
                        .HasColumnType("TEXT")
                        .HasColumnName("calendar_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    // GameLocation and Description are NOT NULL; all four seeds supply both.
                    b.Property<string>("GameLocation")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("game_location");

                    // long gives game_time a 64-bit range, wider than the int columns elsewhere.
                    // Every seed starts at 0.
                    b.Property<long>("GameTime")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time");

                    // Only the first seeded campaign has IsBaseline set to true.
                    b.Property<bool>("IsBaseline")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_baseline");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    // YearOffset is an int that every seed sets to 0.
                    b.Property<int>("YearOffset")
                        .HasColumnType("INTEGER")
                        .HasColumnName("year_offset");

                    b.HasKey("Id");

                    // Live campaign labels must be unique. The four seeded labels differ, and a
                    // soft-deleted campaign frees its label for reuse.
                    b.HasIndex("Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("campaign", (string)null);

                    // Of the four seeded campaigns, only the second sets CalendarId, which points
                    // at the seeded calendar.
                    b.HasData(
                        new
                        {
                            Id = new Guid("c0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Description = "The shared material every campaign draws on.",
                            GameLocation = "",
                            GameTime = 0L,
                            IsBaseline = true,
                            Label = "SRD",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            YearOffset = 0
                        },
                        new
                        {
                            Id = new Guid("c0000000-0000-0000-0000-000000000002"),
                            CalendarId = new Guid("e0000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Description = "",
                            GameLocation = "",
                            GameTime = 0L,
                            IsBaseline = false,
                            Label = "Sunday",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            YearOffset = 0
                        },
                        new
                        {
                            Id = new Guid("c0000000-0000-0000-0000-000000000003"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Description = "",
                            GameLocation = "",
                            GameTime = 0L,
                            IsBaseline = false,
                            Label = "Wednesday",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            YearOffset = 0
                        },
                        new
                        {
                            Id = new Guid("c0000000-0000-0000-0000-000000000004"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Description = "",
                            GameLocation = "",
                            GameTime = 0L,
                            IsBaseline = false,
                            Label = "BowlWars",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            YearOffset = 0
                        });
                });

            // The table is named ability rather than after the class. Each row belongs to one
            // campaign and is deleted with it.
            modelBuilder.Entity("GameAccountant.Domain.CampaignAbility", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // A non-nullable Guid, which matches the required, cascading relationship to
                    // Campaign added at the end.
                    b.Property<Guid>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // LongName and Label are both NOT NULL, but only Label takes part in the
                    // unique index.
                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<string>("LongName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("long_name");

                    b.Property<int>("Ordinal")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ordinal");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Example: two campaigns may each have a live ability with the same Label, but
                    // a second live one inside a single campaign fails at insert.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Raw SQL must use the table name ability for this entity.
                    b.ToTable("ability", (string)null);
                });

            // The game_character table holds at most one row per actor, because of the one-to-one
            // foreign key and the unique index on ActorId.
            modelBuilder.Entity("GameAccountant.Domain.GameCharacter", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // A non-nullable Guid: each character needs an existing actor and is deleted
                    // with it.
                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<int>("CriticalOn")
                        .HasColumnType("INTEGER")
                        .HasColumnName("critical_on");

                    // DateRetired is a nullable DateTime, separate from DeletedUtc, and neither
                    // seed sets it.
                    b.Property<DateTime?>("DateRetired")
                        .HasColumnType("TEXT")
                        .HasColumnName("date_retired");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // FullName, Nickname, PlayerName and SpellcastingAbility are all NOT NULL, so
                    // each insert must supply every one of them.
                    b.Property<string>("FullName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("full_name");

                    b.Property<int>("HpMaxAdjust")
                        .HasColumnType("INTEGER")
                        .HasColumnName("hp_max_adjust");

                    b.Property<int>("Level")
                        .HasColumnType("INTEGER")
                        .HasColumnName("level");

                    b.Property<string>("Nickname")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("nickname");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<string>("PlayerName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("player_name");

                    // An int that is never null; both seeds set it to 0.
                    b.Property<int>("ProficiencyBonusOverride")
                        .HasColumnType("INTEGER")
                        .HasColumnName("proficiency_bonus_override");

                    b.Property<string>("SpellcastingAbility")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("spellcasting_ability");

                    b.Property<int>("TempHp")
                        .HasColumnType("INTEGER")
                        .HasColumnName("temp_hp");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // This unique index is what makes the relationship one-to-one at the database
                    // level: a second character row for the same actor fails at insert.
                    b.HasIndex("ActorId")
                        .IsUnique();

                    b.ToTable("game_character", (string)null);

                    // Each seeded character points at one of the two seeded actors, and both start
                    // at Level 1 with TempHp 0.
                    b.HasData(
                        new
                        {
                            Id = new Guid("41000000-0000-0000-0000-000000000001"),
                            ActorId = new Guid("40000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            CriticalOn = 0,
                            FullName = "Boudicca",
                            HpMaxAdjust = 0,
                            Level = 1,
                            Nickname = "",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            PlayerName = "Corwin",
                            ProficiencyBonusOverride = 0,
                            SpellcastingAbility = "",
                            TempHp = 0,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("41000000-0000-0000-0000-000000000002"),
                            ActorId = new Guid("40000000-0000-0000-0000-000000000002"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            CriticalOn = 0,
                            FullName = "Mr. Jebb",
                            HpMaxAdjust = 0,
                            Level = 1,
                            Nickname = "",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            PlayerName = "Corwin",
                            ProficiencyBonusOverride = 0,
                            SpellcastingAbility = "",
                            TempHp = 0,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            // The level_stats table holds per-actor rows told apart by Ordinal. Deleting the actor
            // removes all of them through the cascade added at the end.
            modelBuilder.Entity("GameAccountant.Domain.LevelStats", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<int>("Ac")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ac");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<int>("ActorLevel")
                        .HasColumnType("INTEGER")
                        .HasColumnName("actor_level");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<int>("Darkvision")
                        .HasColumnType("INTEGER")
                        .HasColumnName("darkvision");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // long? leaves game_time nullable here, whereas campaign.game_time is a
                    // non-nullable long.
                    b.Property<long?>("GameTime")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time");

                    b.Property<int>("HitBonus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("hit_bonus");

                    b.Property<int>("HpMax")
                        .HasColumnType("INTEGER")
                        .HasColumnName("hp_max");

                    b.Property<int>("InitiativeBonus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("initiative_bonus");

                    b.Property<int>("InitiativeTiebreaker")
                        .HasColumnType("INTEGER")
                        .HasColumnName("initiative_tiebreaker");

                    // Ordinal must be distinct per actor under the unique index below.
                    b.Property<int>("Ordinal")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ordinal");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<int>("PassiveInvestigation")
                        .HasColumnType("INTEGER")
                        .HasColumnName("passive_investigation");

                    b.Property<int>("PassivePerception")
                        .HasColumnType("INTEGER")
                        .HasColumnName("passive_perception");

                    b.Property<int>("ProficiencyBonus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("proficiency_bonus");

                    // SaveDc, ProficiencyBonus and the passive scores are plain non-nullable ints.
                    b.Property<int>("SaveDc")
                        .HasColumnType("INTEGER")
                        .HasColumnName("save_dc");

                    b.Property<int>("Speed")
                        .HasColumnType("INTEGER")
                        .HasColumnName("speed");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // This index is unfiltered, so a soft-deleted row still occupies its (ActorId,
                    // Ordinal) slot. Its leading ActorId column also serves per-actor lookups, so
                    // ActorId gets no separate index.
                    b.HasIndex("ActorId", "Ordinal")
                        .IsUnique();

                    b.ToTable("level_stats", (string)null);
                });

            // The roll_definition table. Unlike the other entities here, it declares no CreatedUtc
            // property.
            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Guid? makes the actor link optional. Definitions with a null ActorId are
                    // untouched when any actor is deleted.
                    b.Property<Guid?>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    // Without IsRequired, this string column is nullable.
                    b.Property<string>("CounterLabel")
                        .HasColumnType("TEXT")
                        .HasColumnName("counter_label");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    // group is a reserved word in SQL, so hand-written SQL must quote this column;
                    // EF Core quotes it in the SQL it builds.
                    b.Property<string>("Group")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("group");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // Restores is a bool stored as INTEGER.
                    b.Property<bool>("Restores")
                        .HasColumnType("INTEGER")
                        .HasColumnName("restores");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Live definitions must have distinct labels per actor. Setting deleted_utc on
                    // a row frees its label for a new definition.
                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("roll_definition", (string)null);
                });

            // The roll_part table: each row belongs to one definition, and parts are deleted with
            // it. The required strings must be present on every insert, while Ability, Skill,
            // DamageType, SaveAbility, CriticalExpression, ScaleExpression and
            // TriggerConditionName may be null.
            modelBuilder.Entity("GameAccountant.Domain.RollPart", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<string>("Ability")
                        .HasColumnType("TEXT")
                        .HasColumnName("ability");

                    b.Property<bool>("AddAbilityModifier")
                        .HasColumnType("INTEGER")
                        .HasColumnName("add_ability_modifier");

                    b.Property<bool>("AddProficiency")
                        .HasColumnType("INTEGER")
                        .HasColumnName("add_proficiency");

                    // AppliesWhen, CritRule, Expression, Kind, Label, RepeatMode, SaveMode and
                    // ScalesWith are the NOT NULL text columns of this table.
                    b.Property<string>("AppliesWhen")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("applies_when");

                    b.Property<string>("CritRule")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("crit_rule");

                    b.Property<string>("CriticalExpression")
                        .HasColumnType("TEXT")
                        .HasColumnName("critical_expression");

                    b.Property<string>("DamageType")
                        .HasColumnType("TEXT")
                        .HasColumnName("damage_type");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Expression")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("expression");

                    b.Property<int>("FlatBonus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("flat_bonus");

                    b.Property<bool>("HalfOnSave")
                        .HasColumnType("INTEGER")
                        .HasColumnName("half_on_save");

                    b.Property<string>("Kind")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("kind");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    // order is a reserved word in SQL, so hand-written queries must quote this
                    // column.
                    b.Property<int>("Order")
                        .HasColumnType("INTEGER")
                        .HasColumnName("order");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // Repeat, ScaleRepeat, FlatBonus and ScaleFlatBonus are non-nullable ints.
                    b.Property<int>("Repeat")
                        .HasColumnType("INTEGER")
                        .HasColumnName("repeat");

                    b.Property<string>("RepeatMode")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("repeat_mode");

                    // A non-nullable Guid that matches the required, cascading relationship to
                    // RollDefinition added at the end.
                    b.Property<Guid>("RollDefinitionId")
                        .HasColumnType("TEXT")
                        .HasColumnName("roll_definition_id");

                    b.Property<string>("SaveAbility")
                        .HasColumnType("TEXT")
                        .HasColumnName("save_ability");

                    b.Property<int>("SaveDc")
                        .HasColumnType("INTEGER")
                        .HasColumnName("save_dc");

                    b.Property<string>("SaveMode")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("save_mode");

                    b.Property<string>("ScaleExpression")
                        .HasColumnType("TEXT")
                        .HasColumnName("scale_expression");

                    b.Property<int>("ScaleFlatBonus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("scale_flat_bonus");

                    b.Property<int>("ScaleRepeat")
                        .HasColumnType("INTEGER")
                        .HasColumnName("scale_repeat");

                    b.Property<string>("ScalesWith")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("scales_with");

                    b.Property<string>("Skill")
                        .HasColumnType("TEXT")
                        .HasColumnName("skill");

                    b.Property<string>("TriggerConditionName")
                        .HasColumnType("TEXT")
                        .HasColumnName("trigger_condition_name");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.Property<bool>("UsesSpellAttack")
                        .HasColumnType("INTEGER")
                        .HasColumnName("uses_spell_attack");

                    b.Property<bool>("UsesSpellcastingAbilityModifier")
                        .HasColumnType("INTEGER")
                        .HasColumnName("uses_spellcasting_ability_modifier");

                    b.HasKey("Id");

                    // This index serves fetching a definition's parts and the cascade delete from
                    // roll_definition.
                    b.HasIndex("RollDefinitionId");

                    b.ToTable("roll_part", (string)null);
                });

            // The second series of Entity calls starts here and adds only relationships; every
            // type named in HasOne was declared in the first series.
            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    // This link is required and cascades. Deleting an actor type deletes its
                    // actors. That in turn deletes their abilities, skills, game character, level
                    // stats and roll definitions, and each deleted definition takes its roll parts
                    // with it.
                    b.HasOne("GameAccountant.Domain.ActorType", null)
                        .WithMany()
                        .HasForeignKey("ActorTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // With no OnDelete, EF Core's default for an optional relationship applies:
                    // the database gets no cascade, and EF Core sets CampaignId to null on tracked
                    // actors when their campaign is deleted.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            modelBuilder.Entity("GameAccountant.Domain.ActorAbility", b =>
                {
                    // Both foreign keys of ActorAbility cascade, so a link row disappears when
                    // either its ability or its actor is deleted.
                    b.HasOne("GameAccountant.Domain.CampaignAbility", null)
                        .WithMany()
                        .HasForeignKey("AbilityId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.ActorSkill", b =>
                {
                    // Skills go with their actor.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.Calendar", b =>
                {
                    // This link is optional and has no cascade, so deleting a campaign leaves its
                    // calendar in place. EF Core nulls CampaignId only on calendars it is
                    // tracking.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            modelBuilder.Entity("GameAccountant.Domain.CalendarMonth", b =>
                {
                    // Months cascade from their calendar, so deleting the seeded calendar would
                    // remove all 17 seeded months.
                    b.HasOne("GameAccountant.Domain.Calendar", null)
                        .WithMany()
                        .HasForeignKey("CalendarId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.CalendarWeekday", b =>
                {
                    // Weekdays cascade from their calendar the same way months do, which would
                    // remove all seven seeded weekdays.
                    b.HasOne("GameAccountant.Domain.Calendar", null)
                        .WithMany()
                        .HasForeignKey("CalendarId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.CampaignAbility", b =>
                {
                    // Deleting a campaign deletes its abilities, and the cascade above then
                    // deletes every actor's link to those abilities.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.GameCharacter", b =>
                {
                    // WithOne together with the dependent type name in HasForeignKey places the
                    // key on game_character. Deleting the actor deletes its character.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithOne()
                        .HasForeignKey("GameAccountant.Domain.GameCharacter", "ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.LevelStats", b =>
                {
                    // Level stats rows go with their actor.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
                {
                    // This link is optional yet cascades: deleting an actor deletes its roll
                    // definitions and, through the next relationship, their parts. Definitions
                    // whose ActorId is null are unaffected.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("GameAccountant.Domain.RollPart", b =>
                {
                    // This link is required and cascades, so no part can outlive its definition or
                    // exist without one.
                    b.HasOne("GameAccountant.Domain.RollDefinition", null)
                        .WithMany()
                        .HasForeignKey("RollDefinitionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}

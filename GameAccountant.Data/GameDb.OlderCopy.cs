/*
 * Defines the Entity Framework Core context for the game database. It exposes one DbSet per domain
 * type, and its OnModelCreating pass maps each type to a snake_case table with explicit TEXT or
 * INTEGER column types. Foreign keys tie the inventory rows (abilities, skills, a game character,
 * level stats, roll definitions) to an actor, and tie roll parts to a roll definition; most of
 * these links cascade on delete. Several unique indexes are filtered on deleted_utc being null, so
 * a soft-deleted row keeps its data without blocking a new row that reuses its label. HasData
 * seeds actor types, four campaigns, one calendar with its months and weekdays, and two actors
 * that each have a game character.
 */
using Microsoft.EntityFrameworkCore;
using GameAccountant.Domain;

namespace GameAccountant.Data;

/// <summary>
/// The options arrive through the primary constructor and go straight to the DbContext base. They
/// are typed to GameDb, so a registration for this context cannot pass it options built for a
/// different context.
/// </summary>
public class GameDb(DbContextOptions<GameDb> options) : DbContext(options) {
    // -- Library (shared catalogues) ---------------------------------------
    public DbSet<ActorType> ActorTypes    => Set<ActorType>();
    /// <summary>
    /// Each set is an expression-bodied property that calls Set&lt;T&gt;(). The context stores
    /// nothing of its own for it, and every read returns the set EF Core keeps for that entity
    /// type.
    /// </summary>
    public DbSet<Calendar> Calendars      => Set<Calendar>();
    /// <summary>
    /// Property names here do not match the table names configured below; for example, Months maps
    /// to gt_month and Weekdays maps to gt_weekday. Raw SQL must use the table names.
    /// </summary>
    public DbSet<CalendarMonth> Months    => Set<CalendarMonth>();
    public DbSet<CalendarWeekday> Weekdays => Set<CalendarWeekday>();
    public DbSet<Campaign> Campaigns      => Set<Campaign>();
    /// <summary>
    /// Rows of this set live in the table named ability, as configured in OnModelCreating, not in a
    /// table named after the set.
    /// </summary>
    public DbSet<CampaignAbility> Campaignabilities => Set<CampaignAbility>();

    // -- Inventory (actor-attached) -----------------------------------------
    public DbSet<Actor> Actors => Set<Actor>();
    /// <summary>
    /// Each row joins one actor to one campaign ability. The row is deleted when either side is
    /// deleted, because both foreign keys cascade.
    /// </summary>
    public DbSet<ActorAbility> ActorAbilities => Set<ActorAbility>();
    public DbSet<ActorSkill> ActorSkills => Set<ActorSkill>();
    /// <summary>
    /// An actor has at most one GameCharacter, because the foreign key is one-to-one and actor_id
    /// has a unique index.
    /// </summary>
    public DbSet<GameCharacter> GameCharacters => Set<GameCharacter>();
    public DbSet<LevelStats> LevelStats => Set<LevelStats>();

    // -- Rolls ---------------------------------------------------------------
    public DbSet<RollDefinition> RollDefinitions => Set<RollDefinition>();
    /// <summary>
    /// Parts are read per definition through the roll_definition_id index, and they disappear with
    /// their definition by cascade.
    /// </summary>
    public DbSet<RollPart> RollParts => Set<RollPart>();
    
    /// <summary>
    /// EF Core runs this once to build the model for the context type, then caches and reuses that
    /// model. Each block sets the table, the key, every column's name and storage type, then
    /// relationships, indexes and seed rows. A change here reaches an existing database only
    /// through a new migration.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder m) {
        // Actor is the hub of the inventory tables: ActorAbility, ActorSkill, GameCharacter,
        // LevelStats and RollDefinition all point at actor.id. Deleting an actor therefore reaches
        // all of them, either through a cascade or through the Restrict rule on roll definitions.
        m.Entity<Actor>(b => {
            b.ToTable("actor");
            b.HasKey(x => x.Id);

            // With ValueGeneratedOnAdd on a Guid key, EF Core assigns a fresh Guid when an Actor
            // is added with Id left at its default. HasData still needs explicit ids, which is why
            // the seeds below use fixed Guid strings.
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            // This column must hold the id of an existing actor_type row, because the relationship
            // below is required. Deleting that actor type deletes the actor.
            b.Property(x => x.ActorTypeId).HasColumnType("TEXT").HasColumnName("actor_type_id");
            b.Property(x => x.CampaignId).HasColumnType("TEXT").HasColumnName("campaign_id");
            b.Property(x => x.CreatedUtc).HasColumnType("TEXT").HasColumnName("created_utc");
            b.Property(x => x.Damage).HasColumnType("INTEGER").HasColumnName("damage");
            // A non-null deleted_utc marks a soft-deleted row. The filtered unique index below
            // leaves such rows out, while foreign keys and cascades still treat them as ordinary
            // rows.
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            // IsRequired makes the column NOT NULL, so every insert, seed rows included, must
            // supply a description.
            b.Property(x => x.Description).IsRequired().HasColumnType("TEXT").HasColumnName("description");
            b.Property(x => x.HpMax).HasColumnType("INTEGER").HasColumnName("hp_max");
            b.Property(x => x.IsActive).HasColumnType("INTEGER").HasColumnName("is_active");
            b.Property(x => x.IsTemplate).HasColumnType("INTEGER").HasColumnName("is_template");
            // Label is NOT NULL and, together with campaign_id, must be unique among the rows
            // whose deleted_utc is null.
            b.Property(x => x.Label).IsRequired().HasColumnType("TEXT").HasColumnName("label");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");

            // FK -> Campaign, nullable
            b.HasOne<Campaign>().WithMany().HasForeignKey(x => x.CampaignId);
            // FK -> ActorType, cascade on delete, required
            b.HasOne<ActorType>().WithMany().HasForeignKey(x => x.ActorTypeId).OnDelete(DeleteBehavior.Cascade).IsRequired();

            // This index exists because the composite index below leads with campaign_id. That
            // index cannot serve lookups or cascade deletes by actor_type_id alone.
            b.HasIndex(x => x.ActorTypeId);
            // Example: inserting a second live actor with the same label in the same campaign
            // fails. Once the first actor's deleted_utc is set, the same insert succeeds, because
            // the filter drops the first row from the index.
            b.HasIndex(x => new { x.CampaignId, x.Label }).IsUnique()
                .HasFilter("\"deleted_utc\" IS NULL");  //partial index for active rows

            // Seed the actors behind the seeded game characters
            b.HasData(
                new Actor { Id = Guid.Parse("40000000-0000-0000-0000-000000000001"), ActorTypeId = Guid.Parse("D0000000-0000-0000-0000-000000000001"), Label = "Corwin", Description = "" },
                new Actor { Id = Guid.Parse("40000000-0000-0000-0000-000000000002"), ActorTypeId = Guid.Parse("D0000000-0000-0000-0000-000000000001"), Label = "Corwin", Description = "" }
            );
        });


        // Each row records an actor's score in one campaign ability plus a save-proficiency flag.
        // EF Core orders seed and cascade work by these foreign keys, not by the order of the
        // blocks in this method.
        m.Entity<ActorAbility>(b => {
            b.ToTable("actor_ability");
            b.HasKey(x => x.Id);
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            // AbilityId holds the id of a row in the ability table (CampaignAbility), not an
            // ability name. Deleting that ability row deletes this link.
            b.Property(x => x.AbilityId).HasColumnType("TEXT").HasColumnName("ability_id");
            b.Property(x => x.ActorId).HasColumnType("TEXT").HasColumnName("actor_id");
            b.Property(x => x.CreatedUtc).HasColumnType("TEXT").HasColumnName("created_utc");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            // SaveProficient is a bool mapped to an INTEGER column.
            b.Property(x => x.SaveProficient).HasColumnType("INTEGER").HasColumnName("save_proficient");
            b.Property(x => x.Score).HasColumnType("INTEGER").HasColumnName("score");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");

            // FK: AbilityId -> CampaignAbility, cascade on delete
            b.HasOne<CampaignAbility>().WithMany().HasForeignKey(x => x.AbilityId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            // FK: ActorId -> Actor, cascade on delete
            b.HasOne<Actor>().WithMany().HasForeignKey(x => x.ActorId).OnDelete(DeleteBehavior.Cascade).IsRequired();

            // unique index
            b.HasIndex(x => new { x.ActorId, x.AbilityId }).IsUnique(); // One entry per (actor, ability) pair
            // The unique (ActorId, AbilityId) index has no deleted_utc filter, so a soft-deleted
            // link still occupies its pair. To re-add that pair, clear deleted_utc on the old row
            // instead of inserting a new one. The composite index's leading actor_id column
            // already serves per-actor lookups, which is why only ability_id gets a separate
            // index.
            b.HasIndex(x => x.AbilityId); // For reverse lookups by ability
        });


        // Skills are stored by name rather than by reference to another table. The skill_name text
        // is the only thing tying a row to a skill, and no foreign key checks it.
        m.Entity<ActorSkill>(b => {
            b.ToTable("actor_skill");
            b.HasKey(x => x.Id);
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            b.Property(x => x.ActorId).HasColumnType("TEXT").HasColumnName("actor_id");
            b.Property(x => x.CreatedUtc).HasColumnType("TEXT").HasColumnName("created_utc");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            b.Property(x => x.HasExpertise).HasColumnType("INTEGER").HasColumnName("has_expertise");
            b.Property(x => x.IsProficient).HasColumnType("INTEGER").HasColumnName("is_proficient");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            // With the unique (ActorId, SkillName) index below, a second row for the same actor
            // and skill name fails at insert. This holds even when the first row is soft-deleted,
            // because that index has no filter.
            b.Property(x => x.SkillName).IsRequired().HasColumnType("TEXT").HasColumnName("skill_name");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");

            // FK: ActorId -> Actor, cascade on delete
            b.HasOne<Actor>().WithMany().HasForeignKey(x => x.ActorId).OnDelete(DeleteBehavior.Cascade).IsRequired();

            // unique index
            b.HasIndex(x => new { x.ActorId, x.SkillName }).IsUnique(); // One entry per (actor, skill) pair
        });


        // Actor types are a small catalogue seeded with fixed ids. Both seeded actors reference
        // the first of these ids, so that seed row must stay in the model for the actor seeds to
        // satisfy their required foreign key.
        m.Entity<ActorType>(b => {
            b.ToTable("actor_type");
            // When a migration is added, seed rows are matched by key. Editing a field of a seeded
            // row produces an update, while changing its Id produces a delete plus an insert, and
            // the delete cascades to every actor of that type.
            b.HasKey(x => x.Id);
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            b.Property(x => x.CampaignId).HasColumnType("TEXT").HasColumnName("campaign_id");
            b.Property(x => x.CreatedUtc).HasColumnType("TEXT").HasColumnName("created_utc");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            // Description and Label are NOT NULL, so each seeded type sets both.
            b.Property(x => x.Description).IsRequired().HasColumnType("TEXT").HasColumnName("description");
            b.Property(x => x.Label).IsRequired().HasColumnType("TEXT").HasColumnName("label");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");            
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");

            // Seed default actor types
            b.HasData(
                new ActorType { Id = Guid.Parse("D0000000-0000-0000-0000-000000000001"), Label = "Player Character", Description="" },
                new ActorType { Id = Guid.Parse("D0000000-0000-0000-0000-000000000002"), Label = "Non-Player Character", Description="" },
                new ActorType { Id = Guid.Parse("D0000000-0000-0000-0000-000000000003"), Label = "Monster", Description="" }
            );
        });


        // The seeded calendar belongs to the seeded Sunday campaign through CampaignId, and that
        // campaign points back through its CalendarId. Neither column is declared as a foreign key
        // in this model, so the database imposes no insert order on the pair.
        m.Entity<Calendar>(b => {
            b.ToTable("gt_calendar");
            b.HasKey(x => x.Id);
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            b.Property(x => x.CampaignId).HasColumnType("TEXT").HasColumnName("campaign_id");
            b.Property(x => x.CreatedUtc).HasColumnType("TEXT").HasColumnName("created_utc");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            b.Property(x => x.Description).IsRequired().HasColumnType("TEXT").HasColumnName("description");
            // The seeded calendar stores 1 here.
            b.Property(x => x.EpochWeekday).HasColumnType("INTEGER").HasColumnName("epoch_weekday");
            b.Property(x => x.HolidaysBreakWeekCycle).HasColumnType("INTEGER").HasColumnName("holidays_break_week_cycle");
            b.Property(x => x.Label).IsRequired().HasColumnType("TEXT").HasColumnName("label");
            b.Property(x => x.NumHours).HasColumnType("INTEGER").HasColumnName("num_hours");
            b.Property(x => x.NumMinutes).HasColumnType("INTEGER").HasColumnName("num_minutes");
            // The seeded value 12 equals the number of seeded month rows without IsHoliday. The
            // five holiday rows bring the gt_month rows for this calendar to 17.
            b.Property(x => x.NumMonths).HasColumnType("INTEGER").HasColumnName("num_months");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            b.Property(x => x.StartYear).HasColumnType("INTEGER").HasColumnName("start_year");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");
            // Url is NOT NULL, so even a calendar without a link must store a string here.
            b.Property(x => x.Url).IsRequired().HasColumnType("TEXT").HasColumnName("url");
            // The seed sets WeekLength to 7, matching the seven weekday rows seeded for this
            // calendar further down.
            b.Property(x => x.WeekLength).HasColumnType("INTEGER").HasColumnName("week_length");

            // Seed default calendar
            b.HasData(
                new Calendar {
                    Id = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                    Label = "Common Reckoning",
                    Description = "A plain twelve-month year with five festival days, for demonstration and tests.",
                    NumHours = 24,
                    NumMinutes = 60,
                    NumMonths = 12,
                    WeekLength = 7,
                    EpochWeekday = 1,
                    StartYear = 1,
                    Url = "",
                    HolidaysBreakWeekCycle = true,
                    CampaignId = Guid.Parse("C0000000-0000-0000-0000-000000000002")
                }
            );

        });


        // The seeded months split the year into day ranges. StartDay and EndDay are inclusive, and
        // each month starts one day after the previous month ends. Frostwane covers days 1 to 30,
        // Thawtide 31 to 60, Firstplanting only day 61, and Seedfall 62 to 91. Twelve 30-day
        // months plus five one-day holidays give 360 + 5 = 365, the final EndDay.
        m.Entity<CalendarMonth>(b => {
            b.ToTable("gt_month");
            b.HasKey(x => x.Id);
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            b.Property(x => x.AltName).IsRequired().HasColumnType("TEXT").HasColumnName("alt_name");
            // The column here is named gt_calendar_id, while campaign uses calendar_id for its
            // calendar reference. Raw SQL must use each table's own column name.
            b.Property(x => x.CalendarId).HasColumnType("TEXT").HasColumnName("gt_calendar_id");
            b.Property(x => x.CreatedUtc).HasColumnType("TEXT").HasColumnName("created_utc");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            b.Property(x => x.EndDay).HasColumnType("INTEGER").HasColumnName("end_day");
            // In the seeds, every row with IsHoliday set has StartDay equal to EndDay, making it a
            // single-day month.
            b.Property(x => x.IsHoliday).HasColumnType("INTEGER").HasColumnName("is_holiday");
            b.Property(x => x.MonthName).IsRequired().HasColumnType("TEXT").HasColumnName("month_name");
            // MonthNum runs from 1 to 17 in the seeds, holidays included, so it orders all rows of
            // the year rather than counting only ordinary months.
            b.Property(x => x.MonthNum).HasColumnType("INTEGER").HasColumnName("month_num");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            b.Property(x => x.StartDay).HasColumnType("INTEGER").HasColumnName("start_day");
            // No seeded month sets StartingWeekday.
            b.Property(x => x.StartingWeekday).HasColumnType("INTEGER").HasColumnName("starting_weekday");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");

            // FK: CalendarId -> Calendar, cascade on delete, required
            b.HasOne<Calendar>().WithMany().HasForeignKey(x => x.CalendarId).OnDelete(DeleteBehavior.Cascade).IsRequired();

            // Seed default months
            b.HasData(
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000001"),
                    MonthNum = 1,
                    MonthName = "Frostwane",
                    StartDay = 1,
                    EndDay = 30,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                    AltName = "Deep Winter",
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000002"),
                    MonthNum = 2,
                    MonthName = "Thawtide",
                    StartDay = 31,
                    EndDay = 60,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000003"),
                    MonthNum = 3,
                    MonthName = "Firstplanting",
                    StartDay = 61,
                    EndDay = 61,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                    IsHoliday = true,
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000004"),
                    MonthNum = 4,
                    MonthName = "Seedfall",
                    StartDay = 62,
                    EndDay = 91,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000005"),
                    MonthNum = 5,
                    MonthName = "Bloomrise",
                    StartDay = 92,
                    EndDay = 121,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000006"),
                    MonthNum = 6,
                    MonthName = "Greentide",
                    StartDay = 122,
                    EndDay = 122,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                    IsHoliday = true,
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000007"),
                    MonthNum = 7,
                    MonthName = "Longlight",
                    StartDay = 123,
                    EndDay = 152,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000008"),
                    MonthNum = 8,
                    MonthName = "Highsun",
                    AltName = "Summertide",
                    StartDay = 153,
                    EndDay = 182,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000009"),
                    MonthNum = 9,
                    MonthName = "Midyear",
                    StartDay = 183,
                    EndDay = 183,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                    IsHoliday = true,
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000010"),
                    MonthNum = 10,
                    MonthName = "Sunwane",
                    StartDay = 184,
                    EndDay = 213,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000011"),
                    MonthNum = 11,
                    MonthName = "Harvestide",
                    StartDay = 214,
                    EndDay = 243,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000012"),
                    MonthNum = 12,
                    MonthName = "Reaping",
                    StartDay = 244,
                    EndDay = 244,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                    IsHoliday = true,
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000013"),
                    MonthNum = 13,
                    MonthName = "Emberfall",
                    StartDay = 245,
                    EndDay = 274,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000014"),
                    MonthNum = 14,
                    MonthName = "Duskmere",
                    StartDay = 275,
                    EndDay = 304,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000015"),
                    MonthNum = 15,
                    MonthName = "Yearsend",
                    StartDay = 305,
                    EndDay = 305,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                    IsHoliday = true,
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000016"),
                    MonthNum = 16,
                    MonthName = "Coldreach",
                    StartDay = 306,
                    EndDay = 335,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarMonth {
                    Id = Guid.Parse("E1000000-0000-0000-0000-000000000017"),
                    MonthNum = 17,
                    MonthName = "Deepnight",
                    StartDay = 336,
                    EndDay = 365,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                }          
            );
        });


        // The seeds give the default calendar seven weekdays with DayNum 1 to 7. Deleting the
        // calendar cascades to them, just as it does to its months.
        m.Entity<CalendarWeekday>(b => {
            b.ToTable("gt_weekday");
            b.HasKey(x => x.Id);
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            b.Property(x => x.AltName).IsRequired().HasColumnType("TEXT").HasColumnName("alt_name");
            // This is the same gt_calendar_id naming that gt_month uses for its calendar
            // reference.
            b.Property(x => x.CalendarId).HasColumnType("TEXT").HasColumnName("gt_calendar_id");
            b.Property(x => x.CreatedUtc).HasColumnType("TEXT").HasColumnName("created_utc");
            // DayName is NOT NULL and is set on every seeded weekday.
            b.Property(x => x.DayName).IsRequired().HasColumnType("TEXT").HasColumnName("day_name");
            b.Property(x => x.DayNum).HasColumnType("INTEGER").HasColumnName("day_num");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");

            // FK: CalendarId -> Calendar, cascade on delete, required
            b.HasOne<Calendar>().WithMany().HasForeignKey(x => x.CalendarId).OnDelete(DeleteBehavior.Cascade).IsRequired();

            // Seed default weekdays
            b.HasData(
                new CalendarWeekday {
                    Id = Guid.Parse("E2000000-0000-0000-0000-000000000001"),
                    DayNum = 1,
                    DayName = "Sunsday",
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarWeekday {
                    Id = Guid.Parse("E2000000-0000-0000-0000-000000000002"),
                    DayNum = 2,
                    DayName = "Moonsday",
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarWeekday {
                    Id = Guid.Parse("E2000000-0000-0000-0000-000000000003"),
                    DayNum = 3,
                    DayName = "Fireday",
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarWeekday {
                    Id = Guid.Parse("E2000000-0000-0000-0000-000000000004"),
                    DayNum = 4,
                    DayName = "Watersday",
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarWeekday {
                    Id = Guid.Parse("E2000000-0000-0000-0000-000000000005"),
                    DayNum = 5,
                    DayName = "Woodsday",
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarWeekday {
                    Id = Guid.Parse("E2000000-0000-0000-0000-000000000006"),
                    DayNum = 6,
                    DayName = "Ironsday",
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                },
                new CalendarWeekday {
                    Id = Guid.Parse("E2000000-0000-0000-0000-000000000007"),
                    DayNum = 7,
                    DayName = "Starsday",
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001"),
                }
            );
        });
        
        // Campaigns group the catalogue: abilities cascade from a campaign, while actors refer to
        // one without a cascade. The Label index keeps live campaign names unique.
        m.Entity<Campaign>(b => {
            b.ToTable("campaign");
            b.HasKey(x => x.Id);
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            // Among the four seeds, only the Sunday campaign sets CalendarId, and it points at the
            // seeded calendar.
            b.Property(x => x.CalendarId).HasColumnType("TEXT").HasColumnName("calendar_id");
            b.Property(x => x.CreatedUtc).HasColumnType("TEXT").HasColumnName("created_utc");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            b.Property(x => x.Description).IsRequired().HasColumnType("TEXT").HasColumnName("description");
            b.Property(x => x.GameLocation).IsRequired().HasColumnType("TEXT").HasColumnName("game_location");
            b.Property(x => x.GameTime).HasColumnType("INTEGER").HasColumnName("game_time");
            // Only the first seeded campaign sets IsBaseline to true.
            b.Property(x => x.IsBaseline).HasColumnType("INTEGER").HasColumnName("is_baseline");
            // Label is NOT NULL and must be unique among campaigns with a null deleted_utc.
            b.Property(x => x.Label).IsRequired().HasColumnType("TEXT").HasColumnName("label");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");
            b.Property(x => x.YearOffset).HasColumnType("INTEGER").HasColumnName("year_offset");

            // unique index
            b.HasIndex(x => x.Label).IsUnique()   // Label is unique only when deleted_utc IS NULL
                .HasFilter("\"deleted_utc\" IS NULL"); //partial unique index so deleted campaigns don't collide

            // Seed campaigns; one references the default calendar
            b.HasData(
                new Campaign {
                    Id = Guid.Parse("C0000000-0000-0000-0000-000000000001"),
                    Label = "SRD",
                    Description = "The shared material every campaign draws on.",
                    IsBaseline = true
                },
                new Campaign {
                    Id = Guid.Parse("C0000000-0000-0000-0000-000000000002"),
                    Label = "Sunday",
                    Description = "",
                    IsBaseline = false,
                    CalendarId = Guid.Parse("E0000000-0000-0000-0000-000000000001")
                },
                new Campaign {
                    Id = Guid.Parse("C0000000-0000-0000-0000-000000000003"),
                    Label = "Wednesday",
                    Description = "",
                    IsBaseline = false
                },
                new Campaign {
                    Id = Guid.Parse("C0000000-0000-0000-0000-000000000004"),
                    Label = "BowlWars",
                    Description = "",
                    IsBaseline = false
                }
            );
        });


        // Deleting a campaign deletes its ability rows, and through ActorAbility's cascade it also
        // deletes every actor's link to those abilities.
        m.Entity<CampaignAbility>(b => {
            b.ToTable("ability");
            b.HasKey(x => x.Id);

            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            // No IsRequired is called on this relationship, so EF Core infers from the CLR type of
            // CampaignId whether campaign_id may be null.
            b.Property(x => x.CampaignId).HasColumnType("TEXT").HasColumnName("campaign_id");
            b.Property(x => x.CreatedUtc).HasColumnType("TEXT").HasColumnName("created_utc");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            // Example: two campaigns can each have a live ability with the same Label. Within one
            // campaign, a second live ability with that Label fails at insert.
            b.Property(x => x.Label).IsRequired().HasColumnType("TEXT").HasColumnName("label");
            b.Property(x => x.LongName).IsRequired().HasColumnType("TEXT").HasColumnName("long_name");
            b.Property(x => x.Ordinal).HasColumnType("INTEGER").HasColumnName("ordinal");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");

            // FK -> Campaign, cascade on delete
            b.HasOne<Campaign>().WithMany().HasForeignKey(x => x.CampaignId).OnDelete(DeleteBehavior.Cascade);

            // unique index
            b.HasIndex(x => new { x.CampaignId, x.Label }).IsUnique()   // Label is unique only when deleted_utc IS NULL
                .HasFilter("\"deleted_utc\" IS NULL"); //partial unique index so deleted ablities don't collide
        });


        // The relationship is one-to-one, and HasForeignKey<GameCharacter> puts the key on this
        // side. An actor can exist without a character, but a character needs its actor and is
        // deleted with it.
        m.Entity<GameCharacter>(b => {
            b.ToTable("game_character");
            b.HasKey(x => x.Id);
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            // The two seeded characters reference the two seeded actors by their fixed ids, so
            // those actor seeds must stay in the model.
            b.Property(x => x.ActorId).HasColumnType("TEXT").HasColumnName("actor_id");
            b.Property(x => x.CreatedUtc).HasColumnType("TEXT").HasColumnName("created_utc");
            b.Property(x => x.CriticalOn).HasColumnType("INTEGER").HasColumnName("critical_on");
            b.Property(x => x.DateRetired).HasColumnType("TEXT").HasColumnName("date_retired");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            // FullName, Nickname, PlayerName and SpellcastingAbility are all NOT NULL, so each
            // insert needs a value for all four.
            b.Property(x => x.FullName).IsRequired().HasColumnType("TEXT").HasColumnName("full_name");
            b.Property(x => x.HpMaxAdjust).HasColumnType("INTEGER").HasColumnName("hp_max_adjust");
            b.Property(x => x.Level).HasColumnType("INTEGER").HasColumnName("level");
            b.Property(x => x.Nickname).IsRequired().HasColumnType("TEXT").HasColumnName("nickname");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            b.Property(x => x.PlayerName).IsRequired().HasColumnType("TEXT").HasColumnName("player_name");
            b.Property(x => x.ProficiencyBonusOverride).HasColumnType("INTEGER").HasColumnName("proficiency_bonus_override");
            b.Property(x => x.SpellcastingAbility).IsRequired().HasColumnType("TEXT").HasColumnName("spellcasting_ability");
            b.Property(x => x.TempHp).HasColumnType("INTEGER").HasColumnName("temp_hp");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");

            // FK: Actor, cascade, required
            b.HasOne<Actor>().WithOne().HasForeignKey<GameCharacter>(x => x.ActorId).OnDelete(DeleteBehavior.Cascade).IsRequired();

            // Even without this call, EF Core would add a unique index on a one-to-one foreign key
            // by convention; declaring it keeps it visible here.
            b.HasIndex(x => x.ActorId).IsUnique(); // One-to-one: each actor has at most one game character

            // Seed original two game characters
            b.HasData(
                new GameCharacter {
                    Id = Guid.Parse("41000000-0000-0000-0000-000000000001"),
                    ActorId = Guid.Parse("40000000-0000-0000-0000-000000000001"),
                    Nickname = "Corwin",
                    SpellcastingAbility = "Boudicca"
                },
                new GameCharacter {
                    Id = Guid.Parse("41000000-0000-0000-0000-000000000002"),
                    ActorId = Guid.Parse("40000000-0000-0000-0000-000000000002"),
                    Nickname = "Corwin",
                    SpellcastingAbility = "Mr. Jebb"
                }
            );
        });


        // For dependent computed and generated stats on a Game Character as the Game Cahracter's character changes over time
        m.Entity<LevelStats>(b => {
            // An actor can have many rows in this table, told apart by Ordinal. Deleting the actor
            // removes all of them through the required cascade below.
            b.ToTable("level_stats");
            b.HasKey(x => x.Id);
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            // actor_id must reference an existing actor, because the relationship below is
            // required.
            b.Property(x => x.ActorId).HasColumnType("TEXT").HasColumnName("actor_id");
            b.Property(x => x.Ac).HasColumnType("INTEGER").HasColumnName("ac");
            b.Property(x => x.ActorLevel).HasColumnType("INTEGER").HasColumnName("actor_level");
            b.Property(x => x.CreatedUtc).HasColumnType("TEXT").HasColumnName("created_utc");
            b.Property(x => x.Darkvision).HasColumnType("INTEGER").HasColumnName("darkvision");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            b.Property(x => x.GameTime).HasColumnType("INTEGER").HasColumnName("game_time");
            b.Property(x => x.HitBonus).HasColumnType("INTEGER").HasColumnName("hit_bonus");
            b.Property(x => x.HpMax).HasColumnType("INTEGER").HasColumnName("hp_max");
            b.Property(x => x.InitiativeBonus).HasColumnType("INTEGER").HasColumnName("initiative_bonus");
            b.Property(x => x.InitiativeTiebreaker).HasColumnType("INTEGER").HasColumnName("initiative_tiebreaker");
            // Ordinal must be distinct per actor. The unique (ActorId, Ordinal) index below
            // rejects a duplicate even when the earlier row is soft-deleted, because the index has
            // no deleted_utc filter.
            b.Property(x => x.Ordinal).HasColumnType("INTEGER").HasColumnName("ordinal");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            b.Property(x => x.PassiveInvestigation).HasColumnType("INTEGER").HasColumnName("passive_investigation");
            b.Property(x => x.PassivePerception).HasColumnType("INTEGER").HasColumnName("passive_perception");
            b.Property(x => x.ProficiencyBonus).HasColumnType("INTEGER").HasColumnName("proficiency_bonus");
            b.Property(x => x.SaveDc).HasColumnType("INTEGER").HasColumnName("save_dc");
            b.Property(x => x.Speed).HasColumnType("INTEGER").HasColumnName("speed");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");

            // FK: ActorId -> Actor, cascade on delete
            b.HasOne<Actor>().WithMany().HasForeignKey(x => x.ActorId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            
            // The leading actor_id column of this index also serves per-actor lookups and the
            // cascade from actor, so no separate actor_id index is declared.
            b.HasIndex(x => new { x.ActorId, x.Ordinal}).IsUnique(); // One row per (actor, ordinal) pair slot in actor's level history
        });

        
        // Restrict means an actor that still has roll definitions, soft-deleted ones included,
        // cannot be deleted until those definitions are removed or detached. The same block stops
        // deletion of an actor type whose actors hold definitions, because that cascade reaches
        // the actors.
        m.Entity<RollDefinition>(b => {
            b.ToTable("roll_definition");
            b.HasKey(x => x.Id);
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            // ActorId is optional, so a definition can exist with no actor at all.
            b.Property(x => x.ActorId).HasColumnType("TEXT").HasColumnName("actor_id");
            b.Property(x => x.CounterLabel).HasColumnType("TEXT").HasColumnName("counter_label");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            b.Property(x => x.Description).IsRequired().HasColumnType("TEXT").HasColumnName("description");
            // group is a reserved word in SQL. EF Core quotes it in the SQL it builds, but
            // hand-written SQL must quote it as well.
            b.Property(x => x.Group).IsRequired().HasColumnType("TEXT").HasColumnName("group");
            b.Property(x => x.Label).IsRequired().HasColumnType("TEXT").HasColumnName("label");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            b.Property(x => x.Restores).HasColumnType("INTEGER").HasColumnName("restores");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");

            // FK: ActorId -> Actor.Id, restrict on delete, optional
            b.HasOne<Actor>().WithMany().HasForeignKey(x => x.ActorId).OnDelete(DeleteBehavior.Restrict);

            // unique index
            b.HasIndex(x => new { x.ActorId, x.Label }).IsUnique()   // Label is unique only when deleted_utc IS NULL and copies of templates are deleted
                .HasFilter("\"deleted_utc\" IS NULL"); //partial unique index so deleted roll d=efinitions don't collide
        });
 
        
        // Each roll part belongs to one roll definition and is deleted along with it. Expression,
        // Kind, Label, AppliesWhen, CritRule, RepeatMode, SaveMode and ScalesWith are NOT NULL.
        // The other text columns are not marked required here, so their nullability follows their
        // CLR declarations.
        m.Entity<RollPart>(b => {
            b.ToTable("roll_part");
            b.HasKey(x => x.Id);
            b.Property(x => x.Id).HasColumnType("TEXT").HasColumnName("id").ValueGeneratedOnAdd();
            b.Property(x => x.Ability).HasColumnType("TEXT").HasColumnName("ability");
            b.Property(x => x.AddAbilityModifier).HasColumnType("INTEGER").HasColumnName("add_ability_modifier");
            b.Property(x => x.AddProficiency).HasColumnType("INTEGER").HasColumnName("add_proficiency");
            b.Property(x => x.AppliesWhen).IsRequired().HasColumnType("TEXT").HasColumnName("applies_when");
            b.Property(x => x.CritRule).IsRequired().HasColumnType("TEXT").HasColumnName("crit_rule");
            b.Property(x => x.CriticalExpression).HasColumnType("TEXT").HasColumnName("critical_expression");
            b.Property(x => x.DamageType).HasColumnType("TEXT").HasColumnName("damage_type");
            b.Property(x => x.DeletedUtc).HasColumnType("TEXT").HasColumnName("deleted_utc");
            b.Property(x => x.Expression).IsRequired().HasColumnType("TEXT").HasColumnName("expression");
            b.Property(x => x.FlatBonus).HasColumnType("INTEGER").HasColumnName("flat_bonus");
            b.Property(x => x.HalfOnSave).HasColumnType("INTEGER").HasColumnName("half_on_save");
            b.Property(x => x.Kind).IsRequired().HasColumnType("TEXT").HasColumnName("kind");
            b.Property(x => x.Label).IsRequired().HasColumnType("TEXT").HasColumnName("label");
            // order is a reserved word in SQL, so hand-written queries must quote this column.
            b.Property(x => x.Order).HasColumnType("INTEGER").HasColumnName("order");
            // roll_definition_id must reference an existing definition, because the relationship
            // below is required.
            b.Property(x => x.RollDefinitionId).HasColumnType("TEXT").HasColumnName("roll_definition_id");
            b.Property(x => x.OriginNodeId).HasColumnType("TEXT").HasColumnName("origin_node_id");
            b.Property(x => x.Repeat).HasColumnType("INTEGER").HasColumnName("repeat");
            b.Property(x => x.RepeatMode).IsRequired().HasColumnType("TEXT").HasColumnName("repeat_mode");
            b.Property(x => x.SaveAbility).HasColumnType("TEXT").HasColumnName("save_ability");
            b.Property(x => x.SaveDc).HasColumnType("INTEGER").HasColumnName("save_dc");
            b.Property(x => x.SaveMode).IsRequired().HasColumnType("TEXT").HasColumnName("save_mode");
            b.Property(x => x.ScaleExpression).HasColumnType("TEXT").HasColumnName("scale_expression");
            b.Property(x => x.ScaleFlatBonus).HasColumnType("INTEGER").HasColumnName("scale_flat_bonus");
            b.Property(x => x.ScaleRepeat).HasColumnType("INTEGER").HasColumnName("scale_repeat");
            b.Property(x => x.ScalesWith).IsRequired().HasColumnType("TEXT").HasColumnName("scales_with");
            b.Property(x => x.Skill).HasColumnType("TEXT").HasColumnName("skill");
            b.Property(x => x.TriggerConditionName).HasColumnType("TEXT").HasColumnName("trigger_condition_name");
            b.Property(x => x.UpdatedUtc).HasColumnType("TEXT").HasColumnName("updated_utc");
            b.Property(x => x.UsesSpellAttack).HasColumnType("INTEGER").HasColumnName("uses_spell_attack");
            b.Property(x => x.UsesSpellcastingAbilityModifier).HasColumnType("INTEGER").HasColumnName("uses_spellcasting_ability_modifier");

            // FK: RollDefinitionId -> RollDefinition.Id, cascade on delete, required
            b.HasOne<RollDefinition>().WithMany().HasForeignKey(x => x.RollDefinitionId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            
            // This index also backs the cascade from roll_definition, which has to find every part
            // of a deleted definition.
            b.HasIndex(x => x.RollDefinitionId); // for efficient fetches by define roll id
        });
    }
}

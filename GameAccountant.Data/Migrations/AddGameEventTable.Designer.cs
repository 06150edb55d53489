#pragma warning disable 1591
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data.Migrations
{
    public partial class AddGameEventTable : global::Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(global::Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            _ = modelBuilder.HasAnnotation("ProductVersion", "10.0.11");

            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("ActorTypeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_type_id");

                _ = b.Property<global::System.Guid?>("CampaignId")
                    .HasColumnType("TEXT")
                    .HasColumnName("campaign_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<int>("Damage")
                    .HasColumnType("INTEGER")
                    .HasColumnName("damage");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("description");

                _ = b.Property<int>("HpMax")
                    .HasColumnType("INTEGER")
                    .HasColumnName("hp_max");

                _ = b.Property<bool>("IsActive")
                    .HasColumnType("INTEGER")
                    .HasColumnName("is_active");

                _ = b.Property<bool>("IsTemplate")
                    .HasColumnType("INTEGER")
                    .HasColumnName("is_template");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("ActorTypeId");

                _ = b.HasIndex("CampaignId", "Label")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("actor", (string?)null);

                _ = b.HasData(
                    new
                    {
                        Id = new global::System.Guid("40000000-0000-0000-0000-000000000001"),
                        ActorTypeId = new global::System.Guid("d0000000-0000-0000-0000-000000000001"),
                        CampaignId = new global::System.Guid("c0000000-0000-0000-0000-000000000002"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Damage = 0,
                        Description = "",
                        HpMax = 45,
                        IsActive = true,
                        IsTemplate = false,
                        Label = "Boudicca",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("40000000-0000-0000-0000-000000000002"),
                        ActorTypeId = new global::System.Guid("d0000000-0000-0000-0000-000000000001"),
                        CampaignId = new global::System.Guid("c0000000-0000-0000-0000-000000000002"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Damage = 0,
                        Description = "",
                        HpMax = 29,
                        IsActive = true,
                        IsTemplate = false,
                        Label = "Mr. Jebb",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    });
            });

            modelBuilder.Entity("GameAccountant.Domain.ActorAbility", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("AbilityId")
                    .HasColumnType("TEXT")
                    .HasColumnName("ability_id");

                _ = b.Property<global::System.Guid>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<bool>("SaveProficient")
                    .HasColumnType("INTEGER")
                    .HasColumnName("save_proficient");

                _ = b.Property<int>("Score")
                    .HasColumnType("INTEGER")
                    .HasColumnName("score");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("AbilityId");

                _ = b.HasIndex("ActorId", "AbilityId")
                    .IsUnique();

                _ = b.ToTable("actor_ability", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.ActorCondition", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<global::System.Guid>("ConditionId")
                    .HasColumnType("TEXT")
                    .HasColumnName("condition_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("ConditionId");

                _ = b.HasIndex("ActorId", "ConditionId")
                    .IsUnique();

                _ = b.ToTable("actor_condition", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.ActorSkill", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<bool>("HasExpertise")
                    .HasColumnType("INTEGER")
                    .HasColumnName("has_expertise");

                _ = b.Property<bool>("IsProficient")
                    .HasColumnType("INTEGER")
                    .HasColumnName("is_proficient");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<string>("SkillName")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("skill_name");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("ActorId", "SkillName")
                    .IsUnique();

                _ = b.ToTable("actor_skill", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.ActorType", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid?>("CampaignId")
                    .HasColumnType("TEXT")
                    .HasColumnName("campaign_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("description");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.ToTable("actor_type", (string?)null);

                _ = b.HasData(
                    new
                    {
                        Id = new global::System.Guid("d0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Description = "",
                        Label = "Player Character",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("d0000000-0000-0000-0000-000000000002"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Description = "",
                        Label = "Non-Player Character",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("d0000000-0000-0000-0000-000000000003"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Description = "",
                        Label = "Monster",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    });
            });

            modelBuilder.Entity("GameAccountant.Domain.AvailableItem", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<string>("ArmorClassText")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("armor_class_text");

                _ = b.Property<global::System.Guid>("CampaignId")
                    .HasColumnType("TEXT")
                    .HasColumnName("campaign_id");

                _ = b.Property<string>("Category")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("category");

                _ = b.Property<int>("CostCopper")
                    .HasColumnType("INTEGER")
                    .HasColumnName("cost_copper");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<string>("DamageText")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("damage_text");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("description");

                _ = b.Property<string>("Kind")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("kind");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid?>("MagicItemId")
                    .HasColumnType("TEXT")
                    .HasColumnName("magic_item_id");

                _ = b.Property<string>("MasteryName")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("mastery_name");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<string>("PropertiesText")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("properties_text");

                _ = b.Property<bool>("StealthDisadvantage")
                    .HasColumnType("INTEGER")
                    .HasColumnName("stealth_disadvantage");

                _ = b.Property<int>("StrengthRequirement")
                    .HasColumnType("INTEGER")
                    .HasColumnName("strength_requirement");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.Property<double>("Weight")
                    .HasColumnType("REAL")
                    .HasColumnName("weight");

                _ = b.HasKey("Id");

                _ = b.HasIndex("MagicItemId");

                _ = b.HasIndex("CampaignId", "Label")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("available_item", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.BankAsset", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<global::System.Guid>("MonetaryItemId")
                    .HasColumnType("TEXT")
                    .HasColumnName("monetary_item_id");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<int>("Quantity")
                    .HasColumnType("INTEGER")
                    .HasColumnName("quantity");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("MonetaryItemId");

                _ = b.HasIndex("ActorId", "MonetaryItemId")
                    .IsUnique();

                _ = b.ToTable("bank_asset", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.BankTransaction", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<int>("Balance")
                    .HasColumnType("INTEGER")
                    .HasColumnName("balance");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<long>("GameTime")
                    .HasColumnType("INTEGER")
                    .HasColumnName("game_time");

                _ = b.Property<global::System.Guid>("InitiatedByActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("initiated_by_actor_id");

                _ = b.Property<bool>("IsTransfer")
                    .HasColumnType("INTEGER")
                    .HasColumnName("is_transfer");

                _ = b.Property<global::System.Guid>("MonetaryItemId")
                    .HasColumnType("TEXT")
                    .HasColumnName("monetary_item_id");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<int>("QuantityChange")
                    .HasColumnType("INTEGER")
                    .HasColumnName("quantity_change");

                _ = b.Property<global::System.DateTime>("TimestampUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("timestamp_utc");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("ActorId");

                _ = b.HasIndex("MonetaryItemId");

                _ = b.ToTable("bank_transaction", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.Calendar", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid?>("CampaignId")
                    .HasColumnType("TEXT")
                    .HasColumnName("campaign_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("description");

                _ = b.Property<int>("EpochWeekday")
                    .HasColumnType("INTEGER")
                    .HasColumnName("epoch_weekday");

                _ = b.Property<bool>("HolidaysBreakWeekCycle")
                    .HasColumnType("INTEGER")
                    .HasColumnName("holidays_break_week_cycle");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<int>("NumHours")
                    .HasColumnType("INTEGER")
                    .HasColumnName("num_hours");

                _ = b.Property<int>("NumMinutes")
                    .HasColumnType("INTEGER")
                    .HasColumnName("num_minutes");

                _ = b.Property<int>("NumMonths")
                    .HasColumnType("INTEGER")
                    .HasColumnName("num_months");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<int>("StartYear")
                    .HasColumnType("INTEGER")
                    .HasColumnName("start_year");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.Property<string>("Url")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("url");

                _ = b.Property<int>("WeekLength")
                    .HasColumnType("INTEGER")
                    .HasColumnName("week_length");

                _ = b.HasKey("Id");

                _ = b.HasIndex("CampaignId")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("gt_calendar", (string?)null);

                _ = b.HasData(
                    new
                    {
                        Id = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CampaignId = new global::System.Guid("c0000000-0000-0000-0000-000000000002"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Description = "A plain twelve-month year with five festival days, for demonstration and tests.",
                        EpochWeekday = 1,
                        HolidaysBreakWeekCycle = true,
                        Label = "Common Reckoning",
                        NumHours = 24,
                        NumMinutes = 60,
                        NumMonths = 12,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartYear = 1,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Url = "",
                        WeekLength = 7
                    });
            });

            modelBuilder.Entity("GameAccountant.Domain.CalendarMonth", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<string>("AltName")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("alt_name");

                _ = b.Property<global::System.Guid>("CalendarId")
                    .HasColumnType("TEXT")
                    .HasColumnName("gt_calendar_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<int>("EndDay")
                    .HasColumnType("INTEGER")
                    .HasColumnName("end_day");

                _ = b.Property<bool>("IsHoliday")
                    .HasColumnType("INTEGER")
                    .HasColumnName("is_holiday");

                _ = b.Property<string>("MonthName")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("month_name");

                _ = b.Property<int>("MonthNum")
                    .HasColumnType("INTEGER")
                    .HasColumnName("month_num");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<int>("StartDay")
                    .HasColumnType("INTEGER")
                    .HasColumnName("start_day");

                _ = b.Property<int?>("StartingWeekday")
                    .HasColumnType("INTEGER")
                    .HasColumnName("starting_weekday");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("CalendarId", "MonthNum")
                    .IsUnique();

                _ = b.ToTable("gt_month", (string?)null);

                _ = b.HasData(
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000001"),
                        AltName = "Deep Winter",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 30,
                        IsHoliday = false,
                        MonthName = "Frostwane",
                        MonthNum = 1,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 1,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000002"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 60,
                        IsHoliday = false,
                        MonthName = "Thawtide",
                        MonthNum = 2,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 31,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000003"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 61,
                        IsHoliday = true,
                        MonthName = "Firstplanting",
                        MonthNum = 3,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 61,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000004"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 91,
                        IsHoliday = false,
                        MonthName = "Seedfall",
                        MonthNum = 4,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 62,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000005"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 121,
                        IsHoliday = false,
                        MonthName = "Bloomrise",
                        MonthNum = 5,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 92,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000006"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 122,
                        IsHoliday = true,
                        MonthName = "Greentide",
                        MonthNum = 6,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 122,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000007"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 152,
                        IsHoliday = false,
                        MonthName = "Longlight",
                        MonthNum = 7,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 123,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000008"),
                        AltName = "Summertide",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 182,
                        IsHoliday = false,
                        MonthName = "Highsun",
                        MonthNum = 8,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 153,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000009"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 183,
                        IsHoliday = true,
                        MonthName = "Midyear",
                        MonthNum = 9,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 183,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000010"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 213,
                        IsHoliday = false,
                        MonthName = "Sunwane",
                        MonthNum = 10,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 184,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000011"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 243,
                        IsHoliday = false,
                        MonthName = "Harvestide",
                        MonthNum = 11,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 214,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000012"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 244,
                        IsHoliday = true,
                        MonthName = "Reaping",
                        MonthNum = 12,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 244,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000013"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 274,
                        IsHoliday = false,
                        MonthName = "Emberfall",
                        MonthNum = 13,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 245,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000014"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 304,
                        IsHoliday = false,
                        MonthName = "Duskmere",
                        MonthNum = 14,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 275,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000015"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 305,
                        IsHoliday = true,
                        MonthName = "Yearsend",
                        MonthNum = 15,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 305,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000016"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 335,
                        IsHoliday = false,
                        MonthName = "Coldreach",
                        MonthNum = 16,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 306,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e1000000-0000-0000-0000-000000000017"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        EndDay = 365,
                        IsHoliday = false,
                        MonthName = "Deepnight",
                        MonthNum = 17,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        StartDay = 336,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    });
            });

            modelBuilder.Entity("GameAccountant.Domain.CalendarWeekday", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<string>("AltName")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("alt_name");

                _ = b.Property<global::System.Guid>("CalendarId")
                    .HasColumnType("TEXT")
                    .HasColumnName("gt_calendar_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<string>("DayName")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("day_name");

                _ = b.Property<int>("DayNum")
                    .HasColumnType("INTEGER")
                    .HasColumnName("day_num");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("CalendarId", "DayNum")
                    .IsUnique();

                _ = b.ToTable("gt_weekday", (string?)null);

                _ = b.HasData(
                    new
                    {
                        Id = new global::System.Guid("e2000000-0000-0000-0000-000000000001"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        DayName = "Sunsday",
                        DayNum = 1,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e2000000-0000-0000-0000-000000000002"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        DayName = "Moonsday",
                        DayNum = 2,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e2000000-0000-0000-0000-000000000003"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        DayName = "Fireday",
                        DayNum = 3,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e2000000-0000-0000-0000-000000000004"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        DayName = "Watersday",
                        DayNum = 4,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e2000000-0000-0000-0000-000000000005"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        DayName = "Woodsday",
                        DayNum = 5,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e2000000-0000-0000-0000-000000000006"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        DayName = "Ironsday",
                        DayNum = 6,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("e2000000-0000-0000-0000-000000000007"),
                        AltName = "",
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        DayName = "Starsday",
                        DayNum = 7,
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    });
            });

            modelBuilder.Entity("GameAccountant.Domain.Campaign", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid?>("CalendarId")
                    .HasColumnType("TEXT")
                    .HasColumnName("calendar_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("description");

                _ = b.Property<string>("GameLocation")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("game_location");

                _ = b.Property<long>("GameTime")
                    .HasColumnType("INTEGER")
                    .HasColumnName("game_time");

                _ = b.Property<bool>("IsBaseline")
                    .HasColumnType("INTEGER")
                    .HasColumnName("is_baseline");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.Property<int>("YearOffset")
                    .HasColumnType("INTEGER")
                    .HasColumnName("year_offset");

                _ = b.HasKey("Id");

                _ = b.HasIndex("Label")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("campaign", (string?)null);

                _ = b.HasData(
                    new
                    {
                        Id = new global::System.Guid("c0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Description = "The shared material every campaign draws on.",
                        GameLocation = "",
                        GameTime = 0L,
                        IsBaseline = true,
                        Label = "SRD",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        YearOffset = 0
                    },
                    new
                    {
                        Id = new global::System.Guid("c0000000-0000-0000-0000-000000000002"),
                        CalendarId = new global::System.Guid("e0000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Description = "",
                        GameLocation = "",
                        GameTime = 0L,
                        IsBaseline = false,
                        Label = "Sunday",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        YearOffset = 0
                    },
                    new
                    {
                        Id = new global::System.Guid("c0000000-0000-0000-0000-000000000003"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Description = "",
                        GameLocation = "",
                        GameTime = 0L,
                        IsBaseline = false,
                        Label = "Wednesday",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        YearOffset = 0
                    },
                    new
                    {
                        Id = new global::System.Guid("c0000000-0000-0000-0000-000000000004"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Description = "",
                        GameLocation = "",
                        GameTime = 0L,
                        IsBaseline = false,
                        Label = "BowlWars",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        YearOffset = 0
                    });
            });

            modelBuilder.Entity("GameAccountant.Domain.CampaignAbility", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("CampaignId")
                    .HasColumnType("TEXT")
                    .HasColumnName("campaign_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<string>("LongName")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("long_name");

                _ = b.Property<int>("Ordinal")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ordinal");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("CampaignId", "Label")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("ability", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.Condition", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid?>("CampaignId")
                    .HasColumnType("TEXT")
                    .HasColumnName("campaign_id");

                _ = b.Property<string>("Category")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("category");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("description");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("CampaignId", "Label")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("condition", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.Counter", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<long>("CounterMaxValue")
                    .HasColumnType("INTEGER")
                    .HasColumnName("counter_max_value");

                _ = b.Property<long>("CounterValue")
                    .HasColumnType("INTEGER")
                    .HasColumnName("counter_value");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("DisplayTab")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("display_tab");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<string>("ShortLabel")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("short_label");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("ActorId", "Label")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("counter", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.Encounter", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("CampaignId")
                    .HasColumnType("TEXT")
                    .HasColumnName("campaign_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.Guid?>("CurrentCombatantId")
                    .HasColumnType("TEXT")
                    .HasColumnName("current_combatant_id");

                _ = b.Property<int>("CurrentRound")
                    .HasColumnType("INTEGER")
                    .HasColumnName("current_round");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("description");

                _ = b.Property<global::System.DateTime?>("EndedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("ended_utc");

                _ = b.Property<string>("GameLocation")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("game_location");

                _ = b.Property<long>("GameTime")
                    .HasColumnType("INTEGER")
                    .HasColumnName("game_time");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<int>("Number")
                    .HasColumnType("INTEGER")
                    .HasColumnName("number");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("CampaignId");

                _ = b.ToTable("encounter", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.EncounterActor", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<int>("Ac")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ac");

                _ = b.Property<global::System.Guid?>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<global::System.Guid>("EncounterId")
                    .HasColumnType("TEXT")
                    .HasColumnName("encounter_id");

                _ = b.Property<double>("Initiative")
                    .HasColumnType("REAL")
                    .HasColumnName("initiative");

                _ = b.Property<int>("InitiativeRoll")
                    .HasColumnType("INTEGER")
                    .HasColumnName("initiative_roll");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<double>("TotalTurnSeconds")
                    .HasColumnType("REAL")
                    .HasColumnName("total_turn_seconds");

                _ = b.Property<global::System.DateTime?>("TurnStartedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("turn_started_utc");

                _ = b.Property<int>("TurnsTaken")
                    .HasColumnType("INTEGER")
                    .HasColumnName("turns_taken");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("ActorId");

                _ = b.HasIndex("EncounterId");

                _ = b.ToTable("encounter_actor", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.FavoredAction", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<string>("ActionGroup")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("action_group");

                _ = b.Property<global::System.Guid>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<string>("ConditionName")
                    .HasColumnType("TEXT")
                    .HasColumnName("condition_name");

                _ = b.Property<string>("CounterLabel")
                    .HasColumnType("TEXT")
                    .HasColumnName("counter_label");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<bool>("IsOnSheet")
                    .HasColumnType("INTEGER")
                    .HasColumnName("is_on_sheet");

                _ = b.Property<string>("Kind")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("kind");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<int>("Ranking")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ranking");

                _ = b.Property<global::System.Guid?>("RollDefinitionId")
                    .HasColumnType("TEXT")
                    .HasColumnName("roll_definition_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("RollDefinitionId");

                _ = b.HasIndex("ActorId", "Label")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("favored_action", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.GameCharacter", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<int>("CriticalOn")
                    .HasColumnType("INTEGER")
                    .HasColumnName("critical_on");

                _ = b.Property<global::System.DateTime?>("DateRetired")
                    .HasColumnType("TEXT")
                    .HasColumnName("date_retired");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("FullName")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("full_name");

                _ = b.Property<int>("HpMaxAdjust")
                    .HasColumnType("INTEGER")
                    .HasColumnName("hp_max_adjust");

                _ = b.Property<int>("Level")
                    .HasColumnType("INTEGER")
                    .HasColumnName("level");

                _ = b.Property<string>("Nickname")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("nickname");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<string>("PlayerName")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("player_name");

                _ = b.Property<int>("ProficiencyBonusOverride")
                    .HasColumnType("INTEGER")
                    .HasColumnName("proficiency_bonus_override");

                _ = b.Property<string>("SpellcastingAbility")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("spellcasting_ability");

                _ = b.Property<int>("TempHp")
                    .HasColumnType("INTEGER")
                    .HasColumnName("temp_hp");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("ActorId")
                    .IsUnique();

                _ = b.ToTable("game_character", (string?)null);

                _ = b.HasData(
                    new
                    {
                        Id = new global::System.Guid("41000000-0000-0000-0000-000000000001"),
                        ActorId = new global::System.Guid("40000000-0000-0000-0000-000000000001"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        CriticalOn = 0,
                        FullName = "Boudicca",
                        HpMaxAdjust = 0,
                        Level = 1,
                        Nickname = "",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        PlayerName = "Avery",
                        ProficiencyBonusOverride = 0,
                        SpellcastingAbility = "",
                        TempHp = 0,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("41000000-0000-0000-0000-000000000002"),
                        ActorId = new global::System.Guid("40000000-0000-0000-0000-000000000002"),
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        CriticalOn = 0,
                        FullName = "Mr. Jebb",
                        HpMaxAdjust = 0,
                        Level = 1,
                        Nickname = "",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        PlayerName = "Avery",
                        ProficiencyBonusOverride = 0,
                        SpellcastingAbility = "",
                        TempHp = 0,
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    });
            });

            modelBuilder.Entity("GameAccountant.Domain.GameEvent", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid?>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<global::System.Guid>("CampaignId")
                    .HasColumnType("TEXT")
                    .HasColumnName("campaign_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("description");

                _ = b.Property<global::System.Guid?>("EncounterId")
                    .HasColumnType("TEXT")
                    .HasColumnName("encounter_id");

                _ = b.Property<global::System.DateTime?>("EndedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("ended_utc");

                _ = b.Property<long?>("GameTimeEnd")
                    .HasColumnType("INTEGER")
                    .HasColumnName("game_time_end");

                _ = b.Property<long>("GameTimeStart")
                    .HasColumnType("INTEGER")
                    .HasColumnName("game_time_start");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<string>("RevertedReason")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("reverted_reason");

                _ = b.Property<global::System.DateTime?>("RevertedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("reverted_utc");

                _ = b.Property<global::System.DateTime>("StartedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("started_utc");

                _ = b.Property<string>("SummaryMd")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("summary_md");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("ActorId");

                _ = b.HasIndex("CampaignId");

                _ = b.HasIndex("EncounterId");

                _ = b.ToTable("game_event", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.InventoryItem", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<int>("ChargesRemaining")
                    .HasColumnType("INTEGER")
                    .HasColumnName("charges_remaining");

                _ = b.Property<int>("CostCopper")
                    .HasColumnType("INTEGER")
                    .HasColumnName("cost_copper");

                _ = b.Property<int>("Count")
                    .HasColumnType("INTEGER")
                    .HasColumnName("count");

                _ = b.Property<global::System.Guid?>("CounterId")
                    .HasColumnType("TEXT")
                    .HasColumnName("counter_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("description");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid?>("MagicItemId")
                    .HasColumnType("TEXT")
                    .HasColumnName("magic_item_id");

                _ = b.Property<string>("Notes")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("notes");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.Property<double>("Weight")
                    .HasColumnType("REAL")
                    .HasColumnName("weight");

                _ = b.HasKey("Id");

                _ = b.HasIndex("CounterId");

                _ = b.HasIndex("MagicItemId");

                _ = b.HasIndex("ActorId", "Label")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("inventory_item", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.KnownSpell", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<bool>("Prepared")
                    .HasColumnType("INTEGER")
                    .HasColumnName("prepared");

                _ = b.Property<int>("Ranking")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ranking");

                _ = b.Property<global::System.Guid?>("RollDefinitionId")
                    .HasColumnType("TEXT")
                    .HasColumnName("roll_definition_id");

                _ = b.Property<global::System.Guid>("SpellId")
                    .HasColumnType("TEXT")
                    .HasColumnName("spell_id");

                _ = b.Property<global::System.Guid?>("SpellbookId")
                    .HasColumnType("TEXT")
                    .HasColumnName("spellbook_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("RollDefinitionId");

                _ = b.HasIndex("SpellId");

                _ = b.HasIndex("SpellbookId");

                _ = b.HasIndex("ActorId", "SpellId")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("known_spell", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.LevelStats", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<int>("Ac")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ac");

                _ = b.Property<global::System.Guid>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<int>("ActorLevel")
                    .HasColumnType("INTEGER")
                    .HasColumnName("actor_level");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<int>("Darkvision")
                    .HasColumnType("INTEGER")
                    .HasColumnName("darkvision");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<long?>("GameTime")
                    .HasColumnType("INTEGER")
                    .HasColumnName("game_time");

                _ = b.Property<int>("HitBonus")
                    .HasColumnType("INTEGER")
                    .HasColumnName("hit_bonus");

                _ = b.Property<int>("HpMax")
                    .HasColumnType("INTEGER")
                    .HasColumnName("hp_max");

                _ = b.Property<int>("InitiativeBonus")
                    .HasColumnType("INTEGER")
                    .HasColumnName("initiative_bonus");

                _ = b.Property<int>("InitiativeTiebreaker")
                    .HasColumnType("INTEGER")
                    .HasColumnName("initiative_tiebreaker");

                _ = b.Property<int>("Ordinal")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ordinal");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<int>("PassiveInvestigation")
                    .HasColumnType("INTEGER")
                    .HasColumnName("passive_investigation");

                _ = b.Property<int>("PassivePerception")
                    .HasColumnType("INTEGER")
                    .HasColumnName("passive_perception");

                _ = b.Property<int>("ProficiencyBonus")
                    .HasColumnType("INTEGER")
                    .HasColumnName("proficiency_bonus");

                _ = b.Property<int>("SaveDc")
                    .HasColumnType("INTEGER")
                    .HasColumnName("save_dc");

                _ = b.Property<int>("Speed")
                    .HasColumnType("INTEGER")
                    .HasColumnName("speed");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("ActorId", "Ordinal")
                    .IsUnique();

                _ = b.ToTable("level_stats", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.MagicItem", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<string>("AttunementCondition")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("attunement_condition");

                _ = b.Property<global::System.Guid>("CampaignId")
                    .HasColumnType("TEXT")
                    .HasColumnName("campaign_id");

                _ = b.Property<string>("Category")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("category");

                _ = b.Property<int>("Charges")
                    .HasColumnType("INTEGER")
                    .HasColumnName("charges");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<bool>("IsCursed")
                    .HasColumnType("INTEGER")
                    .HasColumnName("is_cursed");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<string>("Properties")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("properties");

                _ = b.Property<string>("Rarity")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("rarity");

                _ = b.Property<string>("Recharge")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("recharge");

                _ = b.Property<bool>("RequiresAttunement")
                    .HasColumnType("INTEGER")
                    .HasColumnName("requires_attunement");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("CampaignId");

                _ = b.ToTable("magic_item", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.MonetaryItem", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<string>("Abbreviation")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("abbreviation");

                _ = b.Property<int>("CopperValue")
                    .HasColumnType("INTEGER")
                    .HasColumnName("copper_value");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("Label")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("monetary_item", (string?)null);

                _ = b.HasData(
                    new
                    {
                        Id = new global::System.Guid("b1000000-0000-0000-0000-000000000001"),
                        Abbreviation = "cp",
                        CopperValue = 1,
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Label = "Copper",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("b1000000-0000-0000-0000-000000000002"),
                        Abbreviation = "sp",
                        CopperValue = 10,
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Label = "Silver",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("b1000000-0000-0000-0000-000000000003"),
                        Abbreviation = "ep",
                        CopperValue = 50,
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Label = "Electrum",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("b1000000-0000-0000-0000-000000000004"),
                        Abbreviation = "gp",
                        CopperValue = 100,
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Label = "Gold",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    },
                    new
                    {
                        Id = new global::System.Guid("b1000000-0000-0000-0000-000000000005"),
                        Abbreviation = "pp",
                        CopperValue = 1000,
                        CreatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified),
                        Label = "Platinum",
                        OriginNodeId = new global::System.Guid("00000000-0000-0000-0000-000000000000"),
                        UpdatedUtc = new global::System.DateTime(1, 1, 1, 0, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                    });
            });

            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid?>("ActorId")
                    .HasColumnType("TEXT")
                    .HasColumnName("actor_id");

                _ = b.Property<string>("CounterLabel")
                    .HasColumnType("TEXT")
                    .HasColumnName("counter_label");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("description");

                _ = b.Property<string>("Group")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("group");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<bool>("Restores")
                    .HasColumnType("INTEGER")
                    .HasColumnName("restores");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.HasKey("Id");

                _ = b.HasIndex("ActorId", "Label")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("roll_definition", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.RollPart", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<string>("Ability")
                    .HasColumnType("TEXT")
                    .HasColumnName("ability");

                _ = b.Property<bool>("AddAbilityModifier")
                    .HasColumnType("INTEGER")
                    .HasColumnName("add_ability_modifier");

                _ = b.Property<bool>("AddProficiency")
                    .HasColumnType("INTEGER")
                    .HasColumnName("add_proficiency");

                _ = b.Property<string>("AppliesWhen")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("applies_when");

                _ = b.Property<string>("CritRule")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("crit_rule");

                _ = b.Property<string>("CriticalExpression")
                    .HasColumnType("TEXT")
                    .HasColumnName("critical_expression");

                _ = b.Property<string>("DamageType")
                    .HasColumnType("TEXT")
                    .HasColumnName("damage_type");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("Expression")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("expression");

                _ = b.Property<int>("FlatBonus")
                    .HasColumnType("INTEGER")
                    .HasColumnName("flat_bonus");

                _ = b.Property<bool>("HalfOnSave")
                    .HasColumnType("INTEGER")
                    .HasColumnName("half_on_save");

                _ = b.Property<string>("Kind")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("kind");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<int>("Order")
                    .HasColumnType("INTEGER")
                    .HasColumnName("order");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<int>("Repeat")
                    .HasColumnType("INTEGER")
                    .HasColumnName("repeat");

                _ = b.Property<string>("RepeatMode")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("repeat_mode");

                _ = b.Property<global::System.Guid>("RollDefinitionId")
                    .HasColumnType("TEXT")
                    .HasColumnName("roll_definition_id");

                _ = b.Property<string>("SaveAbility")
                    .HasColumnType("TEXT")
                    .HasColumnName("save_ability");

                _ = b.Property<int>("SaveDc")
                    .HasColumnType("INTEGER")
                    .HasColumnName("save_dc");

                _ = b.Property<string>("SaveMode")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("save_mode");

                _ = b.Property<string>("ScaleExpression")
                    .HasColumnType("TEXT")
                    .HasColumnName("scale_expression");

                _ = b.Property<int>("ScaleFlatBonus")
                    .HasColumnType("INTEGER")
                    .HasColumnName("scale_flat_bonus");

                _ = b.Property<int>("ScaleRepeat")
                    .HasColumnType("INTEGER")
                    .HasColumnName("scale_repeat");

                _ = b.Property<string>("ScalesWith")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("scales_with");

                _ = b.Property<string>("Skill")
                    .HasColumnType("TEXT")
                    .HasColumnName("skill");

                _ = b.Property<string>("TriggerConditionName")
                    .HasColumnType("TEXT")
                    .HasColumnName("trigger_condition_name");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.Property<bool>("UsesSpellAttack")
                    .HasColumnType("INTEGER")
                    .HasColumnName("uses_spell_attack");

                _ = b.Property<bool>("UsesSpellcastingAbilityModifier")
                    .HasColumnType("INTEGER")
                    .HasColumnName("uses_spellcasting_ability_modifier");

                _ = b.HasKey("Id");

                _ = b.HasIndex("RollDefinitionId");

                _ = b.ToTable("roll_part", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.Spell", b =>
            {
                _ = b.Property<global::System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("id");

                _ = b.Property<global::System.Guid>("CampaignId")
                    .HasColumnType("TEXT")
                    .HasColumnName("campaign_id");

                _ = b.Property<string>("CastingTime")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("casting_time");

                _ = b.Property<string>("Classes")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("classes");

                _ = b.Property<string>("Components")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("components");

                _ = b.Property<bool>("Concentration")
                    .HasColumnType("INTEGER")
                    .HasColumnName("concentration");

                _ = b.Property<global::System.DateTime>("CreatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("created_utc");

                _ = b.Property<global::System.DateTime?>("DeletedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("deleted_utc");

                _ = b.Property<string>("DescriptionMd")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("description_md");

                _ = b.Property<string>("Duration")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("duration");

                _ = b.Property<string>("Label")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("label");

                _ = b.Property<int>("Level")
                    .HasColumnType("INTEGER")
                    .HasColumnName("level");

                _ = b.Property<global::System.Guid>("OriginNodeId")
                    .HasColumnType("TEXT")
                    .HasColumnName("origin_node_id");

                _ = b.Property<string>("Range")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("range");

                _ = b.Property<bool>("Ritual")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ritual");

                _ = b.Property<string>("School")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("school");

                _ = b.Property<string>("SummaryMd")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("summary_md");

                _ = b.Property<string>("UpLevel")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("up_level");

                _ = b.Property<global::System.DateTime>("UpdatedUtc")
                    .HasColumnType("TEXT")
                    .HasColumnName("updated_utc");

                _ = b.Property<string>("Url")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasColumnName("url");

                _ = b.HasKey("Id");

                _ = b.HasIndex("CampaignId", "Label")
                    .IsUnique()
                    .HasFilter("\"deleted_utc\" IS NULL");

                _ = b.ToTable("spell", (string?)null);
            });

            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.ActorType", null)
                    .WithMany()
                    .HasForeignKey("ActorTypeId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();

                _ = b.HasOne("GameAccountant.Domain.Campaign", null)
                    .WithMany()
                    .HasForeignKey("CampaignId");
            });

            modelBuilder.Entity("GameAccountant.Domain.ActorAbility", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.CampaignAbility", null)
                    .WithMany()
                    .HasForeignKey("AbilityId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();

                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.ActorCondition", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();

                _ = b.HasOne("GameAccountant.Domain.Condition", null)
                    .WithMany()
                    .HasForeignKey("ConditionId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.ActorSkill", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.AvailableItem", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Campaign", null)
                    .WithMany()
                    .HasForeignKey("CampaignId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();

                _ = b.HasOne("GameAccountant.Domain.MagicItem", null)
                    .WithMany()
                    .HasForeignKey("MagicItemId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
            });

            modelBuilder.Entity("GameAccountant.Domain.BankAsset", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();

                _ = b.HasOne("GameAccountant.Domain.MonetaryItem", null)
                    .WithMany()
                    .HasForeignKey("MonetaryItemId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.BankTransaction", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();

                _ = b.HasOne("GameAccountant.Domain.MonetaryItem", null)
                    .WithMany()
                    .HasForeignKey("MonetaryItemId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.Calendar", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Campaign", null)
                    .WithMany()
                    .HasForeignKey("CampaignId");
            });

            modelBuilder.Entity("GameAccountant.Domain.CalendarMonth", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Calendar", null)
                    .WithMany()
                    .HasForeignKey("CalendarId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.CalendarWeekday", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Calendar", null)
                    .WithMany()
                    .HasForeignKey("CalendarId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.CampaignAbility", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Campaign", null)
                    .WithMany()
                    .HasForeignKey("CampaignId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.Condition", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Campaign", null)
                    .WithMany()
                    .HasForeignKey("CampaignId");
            });

            modelBuilder.Entity("GameAccountant.Domain.Counter", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.Encounter", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Campaign", null)
                    .WithMany()
                    .HasForeignKey("CampaignId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.EncounterActor", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);

                _ = b.HasOne("GameAccountant.Domain.Encounter", null)
                    .WithMany()
                    .HasForeignKey("EncounterId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.FavoredAction", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();

                _ = b.HasOne("GameAccountant.Domain.RollDefinition", null)
                    .WithMany()
                    .HasForeignKey("RollDefinitionId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
            });

            modelBuilder.Entity("GameAccountant.Domain.GameCharacter", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithOne()
                    .HasForeignKey("GameAccountant.Domain.GameCharacter", "ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.GameEvent", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);

                _ = b.HasOne("GameAccountant.Domain.Campaign", null)
                    .WithMany()
                    .HasForeignKey("CampaignId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();

                _ = b.HasOne("GameAccountant.Domain.Encounter", null)
                    .WithMany()
                    .HasForeignKey("EncounterId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
            });

            modelBuilder.Entity("GameAccountant.Domain.InventoryItem", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();

                _ = b.HasOne("GameAccountant.Domain.Counter", null)
                    .WithMany()
                    .HasForeignKey("CounterId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);

                _ = b.HasOne("GameAccountant.Domain.MagicItem", null)
                    .WithMany()
                    .HasForeignKey("MagicItemId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
            });

            modelBuilder.Entity("GameAccountant.Domain.KnownSpell", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();

                _ = b.HasOne("GameAccountant.Domain.RollDefinition", null)
                    .WithMany()
                    .HasForeignKey("RollDefinitionId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);

                _ = b.HasOne("GameAccountant.Domain.Spell", null)
                    .WithMany()
                    .HasForeignKey("SpellId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();

                _ = b.HasOne("GameAccountant.Domain.InventoryItem", null)
                    .WithMany()
                    .HasForeignKey("SpellbookId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.SetNull);
            });

            modelBuilder.Entity("GameAccountant.Domain.LevelStats", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.MagicItem", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Campaign", null)
                    .WithMany()
                    .HasForeignKey("CampaignId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Actor", null)
                    .WithMany()
                    .HasForeignKey("ActorId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("GameAccountant.Domain.RollPart", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.RollDefinition", null)
                    .WithMany()
                    .HasForeignKey("RollDefinitionId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity("GameAccountant.Domain.Spell", b =>
            {
                _ = b.HasOne("GameAccountant.Domain.Campaign", null)
                    .WithMany()
                    .HasForeignKey("CampaignId")
                    .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade)
                    .IsRequired();
            });
#pragma warning restore 612, 618
        }
    }
}

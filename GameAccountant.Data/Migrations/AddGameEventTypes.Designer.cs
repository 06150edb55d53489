using System;
using GameAccountant.Data;
using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    partial class AddGameEventTypes
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "10.0.11");

            modelBuilder.Entity("GameAccountant.Domain.ActiveEffect", b =>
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

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    b.Property<Guid?>("EncounterId")
                        .HasColumnType("TEXT")
                        .HasColumnName("encounter_id");

                    b.Property<DateTime?>("EndedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("ended_utc");

                    b.Property<long?>("GameTimeEnd")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time_end");

                    b.Property<long>("GameTimeStart")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time_start");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<DateTime>("StartedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("started_utc");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("EncounterId");

                    b.HasIndex("ActorId", "Label");

                    b.ToTable("active_effect");
                });

            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorTypeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_type_id");

                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<int>("Damage")
                        .HasColumnType("INTEGER")
                        .HasColumnName("damage");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    b.Property<int>("HpMax")
                        .HasColumnType("INTEGER")
                        .HasColumnName("hp_max");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_active");

                    b.Property<bool>("IsTemplate")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_template");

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

                    b.HasKey("Id");

                    b.HasIndex("ActorTypeId");

                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("actor");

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

            modelBuilder.Entity("GameAccountant.Domain.ActorAbility", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("AbilityId")
                        .HasColumnType("TEXT")
                        .HasColumnName("ability_id");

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

                    b.HasIndex("AbilityId");

                    b.HasIndex("ActorId", "AbilityId")
                        .IsUnique();

                    b.ToTable("actor_ability");
                });

            modelBuilder.Entity("GameAccountant.Domain.ActorCondition", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<Guid>("ConditionId")
                        .HasColumnType("TEXT")
                        .HasColumnName("condition_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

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

                    b.HasIndex("ConditionId");

                    b.HasIndex("ActorId", "ConditionId")
                        .IsUnique();

                    b.ToTable("actor_condition");
                });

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

                    b.Property<bool>("IsProficient")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_proficient");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<string>("SkillName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("skill_name");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("ActorId", "SkillName")
                        .IsUnique();

                    b.ToTable("actor_skill");
                });

            modelBuilder.Entity("GameAccountant.Domain.ActorType", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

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

                    b.HasKey("Id");

                    b.ToTable("actor_type");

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

            modelBuilder.Entity("GameAccountant.Domain.AvailableItem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<string>("ArmorClassText")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("armor_class_text");

                    b.Property<Guid>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<string>("Category")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("category");

                    b.Property<int>("CostCopper")
                        .HasColumnType("INTEGER")
                        .HasColumnName("cost_copper");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<string>("DamageText")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("damage_text");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    b.Property<string>("Kind")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("kind");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid?>("MagicItemId")
                        .HasColumnType("TEXT")
                        .HasColumnName("magic_item_id");

                    b.Property<string>("MasteryName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("mastery_name");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<string>("PropertiesText")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("properties_text");

                    b.Property<bool>("StealthDisadvantage")
                        .HasColumnType("INTEGER")
                        .HasColumnName("stealth_disadvantage");

                    b.Property<int>("StrengthRequirement")
                        .HasColumnType("INTEGER")
                        .HasColumnName("strength_requirement");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.Property<double>("Weight")
                        .HasColumnType("REAL")
                        .HasColumnName("weight");

                    b.HasKey("Id");

                    b.HasIndex("MagicItemId");

                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("available_item");
                });

            modelBuilder.Entity("GameAccountant.Domain.BankAsset", b =>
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

                    b.Property<Guid>("MonetaryItemId")
                        .HasColumnType("TEXT")
                        .HasColumnName("monetary_item_id");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<int>("Quantity")
                        .HasColumnType("INTEGER")
                        .HasColumnName("quantity");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("MonetaryItemId");

                    b.HasIndex("ActorId", "MonetaryItemId")
                        .IsUnique();

                    b.ToTable("bank_asset");
                });

            modelBuilder.Entity("GameAccountant.Domain.BankTransaction", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<int>("Balance")
                        .HasColumnType("INTEGER")
                        .HasColumnName("balance");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<long>("GameTime")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time");

                    b.Property<Guid>("InitiatedByActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("initiated_by_actor_id");

                    b.Property<bool>("IsTransfer")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_transfer");

                    b.Property<Guid>("MonetaryItemId")
                        .HasColumnType("TEXT")
                        .HasColumnName("monetary_item_id");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<int>("QuantityChange")
                        .HasColumnType("INTEGER")
                        .HasColumnName("quantity_change");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("timestamp_utc");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("ActorId");

                    b.HasIndex("MonetaryItemId");

                    b.ToTable("bank_transaction");
                });

            modelBuilder.Entity("GameAccountant.Domain.Calendar", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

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

                    b.Property<int>("EpochWeekday")
                        .HasColumnType("INTEGER")
                        .HasColumnName("epoch_weekday");

                    b.Property<bool>("HolidaysBreakWeekCycle")
                        .HasColumnType("INTEGER")
                        .HasColumnName("holidays_break_week_cycle");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<int>("NumHours")
                        .HasColumnType("INTEGER")
                        .HasColumnName("num_hours");

                    b.Property<int>("NumMinutes")
                        .HasColumnType("INTEGER")
                        .HasColumnName("num_minutes");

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

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("url");

                    b.Property<int>("WeekLength")
                        .HasColumnType("INTEGER")
                        .HasColumnName("week_length");

                    b.HasKey("Id");

                    b.HasIndex("CampaignId")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("gt_calendar", (string)null);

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

            modelBuilder.Entity("GameAccountant.Domain.CalendarMonth", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<string>("AltName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("alt_name");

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

                    b.Property<bool>("IsHoliday")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_holiday");

                    b.Property<string>("MonthName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("month_name");

                    b.Property<int>("MonthNum")
                        .HasColumnType("INTEGER")
                        .HasColumnName("month_num");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<int>("StartDay")
                        .HasColumnType("INTEGER")
                        .HasColumnName("start_day");

                    b.Property<int?>("StartingWeekday")
                        .HasColumnType("INTEGER")
                        .HasColumnName("starting_weekday");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("CalendarId", "MonthNum")
                        .IsUnique();

                    b.ToTable("gt_month", (string)null);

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

            modelBuilder.Entity("GameAccountant.Domain.CalendarWeekday", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<string>("AltName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("alt_name");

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

                    b.HasIndex("CalendarId", "DayNum")
                        .IsUnique();

                    b.ToTable("gt_weekday", (string)null);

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

            modelBuilder.Entity("GameAccountant.Domain.Campaign", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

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

                    b.Property<string>("GameLocation")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("game_location");

                    b.Property<long>("GameTime")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time");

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

                    b.Property<int>("YearOffset")
                        .HasColumnType("INTEGER")
                        .HasColumnName("year_offset");

                    b.HasKey("Id");

                    b.HasIndex("Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("campaign");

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

            modelBuilder.Entity("GameAccountant.Domain.CampaignAbility", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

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

                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("ability", (string)null);
                });

            modelBuilder.Entity("GameAccountant.Domain.Condition", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<string>("Category")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("category");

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

                    b.HasKey("Id");

                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("condition");
                });

            modelBuilder.Entity("GameAccountant.Domain.Counter", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<long>("CounterMaxValue")
                        .HasColumnType("INTEGER")
                        .HasColumnName("counter_max_value");

                    b.Property<Guid?>("CounterResetTypeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("counter_reset_type_id");

                    b.Property<long>("CounterValue")
                        .HasColumnType("INTEGER")
                        .HasColumnName("counter_value");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("DisplayTab")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("display_tab");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<string>("RegainRoll")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("regain_roll");

                    b.Property<string>("ShortLabel")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("short_label");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("CounterResetTypeId");

                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("counter");
                });

            modelBuilder.Entity("GameAccountant.Domain.CounterResetType", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<int?>("DailyAtHour")
                        .HasColumnType("INTEGER")
                        .HasColumnName("daily_at_hour");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<bool>("ResetOnLong")
                        .HasColumnType("INTEGER")
                        .HasColumnName("reset_on_long");

                    b.Property<bool>("ResetOnShort")
                        .HasColumnType("INTEGER")
                        .HasColumnName("reset_on_short");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("counter_reset_type");

                    b.HasData(
                        new
                        {
                            Id = new Guid("b2000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Description = "Refills when its keeper finishes a long rest.",
                            Label = "Long Rest",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            ResetOnLong = true,
                            ResetOnShort = false,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("b2000000-0000-0000-0000-000000000002"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Description = "Refills when its keeper finishes a short or long rest.",
                            Label = "Short or Long Rest",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            ResetOnLong = true,
                            ResetOnShort = true,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("b2000000-0000-0000-0000-000000000003"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            DailyAtHour = 6,
                            Description = "Refills daily at dawn.",
                            Label = "Dawn",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            ResetOnLong = false,
                            ResetOnShort = false,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            modelBuilder.Entity("GameAccountant.Domain.Encounter", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<Guid?>("CurrentCombatantId")
                        .HasColumnType("TEXT")
                        .HasColumnName("current_combatant_id");

                    b.Property<int>("CurrentRound")
                        .HasColumnType("INTEGER")
                        .HasColumnName("current_round");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    b.Property<DateTime?>("EndedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("ended_utc");

                    b.Property<string>("GameLocation")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("game_location");

                    b.Property<long>("GameTime")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<int>("Number")
                        .HasColumnType("INTEGER")
                        .HasColumnName("number");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("CampaignId");

                    b.ToTable("encounter");
                });

            modelBuilder.Entity("GameAccountant.Domain.EncounterActor", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<int>("Ac")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ac");

                    b.Property<Guid?>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<Guid>("EncounterId")
                        .HasColumnType("TEXT")
                        .HasColumnName("encounter_id");

                    b.Property<double>("Initiative")
                        .HasColumnType("REAL")
                        .HasColumnName("initiative");

                    b.Property<int>("InitiativeRoll")
                        .HasColumnType("INTEGER")
                        .HasColumnName("initiative_roll");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<double>("TotalTurnSeconds")
                        .HasColumnType("REAL")
                        .HasColumnName("total_turn_seconds");

                    b.Property<DateTime?>("TurnStartedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("turn_started_utc");

                    b.Property<int>("TurnsTaken")
                        .HasColumnType("INTEGER")
                        .HasColumnName("turns_taken");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("ActorId");

                    b.HasIndex("EncounterId");

                    b.ToTable("encounter_actor");
                });

            modelBuilder.Entity("GameAccountant.Domain.FavoredAction", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<string>("ActionGroup")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("action_group");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<string>("ConditionName")
                        .HasColumnType("TEXT")
                        .HasColumnName("condition_name");

                    b.Property<string>("CounterLabel")
                        .HasColumnType("TEXT")
                        .HasColumnName("counter_label");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<bool>("IsOnSheet")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_on_sheet");

                    b.Property<string>("Kind")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("kind");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<int>("Ranking")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ranking");

                    b.Property<Guid?>("RollDefinitionId")
                        .HasColumnType("TEXT")
                        .HasColumnName("roll_definition_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("RollDefinitionId");

                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("favored_action");
                });

            modelBuilder.Entity("GameAccountant.Domain.GameCharacter", b =>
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

                    b.Property<int>("CriticalOn")
                        .HasColumnType("INTEGER")
                        .HasColumnName("critical_on");

                    b.Property<DateTime?>("DateRetired")
                        .HasColumnType("TEXT")
                        .HasColumnName("date_retired");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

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

                    b.HasIndex("ActorId")
                        .IsUnique();

                    b.ToTable("game_character");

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
                            PlayerName = "Rowan",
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
                            PlayerName = "Rowan",
                            ProficiencyBonusOverride = 0,
                            SpellcastingAbility = "",
                            TempHp = 0,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            modelBuilder.Entity("GameAccountant.Domain.GameEvent", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid?>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<Guid>("CampaignId")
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

                    b.Property<Guid?>("EncounterId")
                        .HasColumnType("TEXT")
                        .HasColumnName("encounter_id");

                    b.Property<DateTime?>("EndedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("ended_utc");

                    b.Property<Guid?>("GameEventTypeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("game_event_type_id");

                    b.Property<long?>("GameTimeEnd")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time_end");

                    b.Property<long>("GameTimeStart")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time_start");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<string>("RevertedReason")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("reverted_reason");

                    b.Property<DateTime?>("RevertedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("reverted_utc");

                    b.Property<DateTime>("StartedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("started_utc");

                    b.Property<string>("SummaryMd")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("summary_md");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("ActorId");

                    b.HasIndex("CampaignId");

                    b.HasIndex("EncounterId");

                    b.HasIndex("GameEventTypeId");

                    b.ToTable("game_event");
                });

            modelBuilder.Entity("GameAccountant.Domain.GameEventType", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<string>("B20Message")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("b20_message");

                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<Guid?>("ParentId")
                        .HasColumnType("TEXT")
                        .HasColumnName("parent_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("ParentId");

                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("game_event_type");

                    b.HasData(
                        new
                        {
                            Id = new Guid("b3000000-0000-0000-0000-000000000001"),
                            B20Message = "",
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Label = "Action",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            modelBuilder.Entity("GameAccountant.Domain.InventoryItem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<int>("ChargesRemaining")
                        .HasColumnType("INTEGER")
                        .HasColumnName("charges_remaining");

                    b.Property<int>("CostCopper")
                        .HasColumnType("INTEGER")
                        .HasColumnName("cost_copper");

                    b.Property<int>("Count")
                        .HasColumnType("INTEGER")
                        .HasColumnName("count");

                    b.Property<Guid?>("CounterId")
                        .HasColumnType("TEXT")
                        .HasColumnName("counter_id");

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

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid?>("MagicItemId")
                        .HasColumnType("TEXT")
                        .HasColumnName("magic_item_id");

                    b.Property<string>("Notes")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("notes");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.Property<double>("Weight")
                        .HasColumnType("REAL")
                        .HasColumnName("weight");

                    b.HasKey("Id");

                    b.HasIndex("CounterId");

                    b.HasIndex("MagicItemId");

                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("inventory_item");
                });

            modelBuilder.Entity("GameAccountant.Domain.KnownSpell", b =>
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

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<bool>("Prepared")
                        .HasColumnType("INTEGER")
                        .HasColumnName("prepared");

                    b.Property<int>("Ranking")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ranking");

                    b.Property<Guid?>("RollDefinitionId")
                        .HasColumnType("TEXT")
                        .HasColumnName("roll_definition_id");

                    b.Property<Guid>("SpellId")
                        .HasColumnType("TEXT")
                        .HasColumnName("spell_id");

                    b.Property<Guid?>("SpellbookId")
                        .HasColumnType("TEXT")
                        .HasColumnName("spellbook_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("RollDefinitionId");

                    b.HasIndex("SpellId");

                    b.HasIndex("SpellbookId");

                    b.HasIndex("ActorId", "SpellId")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("known_spell");
                });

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

                    b.HasIndex("ActorId", "Ordinal")
                        .IsUnique();

                    b.ToTable("level_stats");
                });

            modelBuilder.Entity("GameAccountant.Domain.MagicItem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<string>("AttunementCondition")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("attunement_condition");

                    b.Property<Guid>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<string>("Category")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("category");

                    b.Property<int>("Charges")
                        .HasColumnType("INTEGER")
                        .HasColumnName("charges");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<bool>("IsCursed")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_cursed");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<string>("Properties")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("properties");

                    b.Property<string>("Rarity")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("rarity");

                    b.Property<string>("Recharge")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("recharge");

                    b.Property<bool>("RequiresAttunement")
                        .HasColumnType("INTEGER")
                        .HasColumnName("requires_attunement");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("CampaignId");

                    b.ToTable("magic_item");
                });

            modelBuilder.Entity("GameAccountant.Domain.MonetaryItem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<string>("Abbreviation")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("abbreviation");

                    b.Property<int>("CopperValue")
                        .HasColumnType("INTEGER")
                        .HasColumnName("copper_value");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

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

                    b.HasKey("Id");

                    b.HasIndex("Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("monetary_item");

                    b.HasData(
                        new
                        {
                            Id = new Guid("b1000000-0000-0000-0000-000000000001"),
                            Abbreviation = "cp",
                            CopperValue = 1,
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Label = "Copper",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("b1000000-0000-0000-0000-000000000002"),
                            Abbreviation = "sp",
                            CopperValue = 10,
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Label = "Silver",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("b1000000-0000-0000-0000-000000000003"),
                            Abbreviation = "ep",
                            CopperValue = 50,
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Label = "Electrum",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("b1000000-0000-0000-0000-000000000004"),
                            Abbreviation = "gp",
                            CopperValue = 100,
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Label = "Gold",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("b1000000-0000-0000-0000-000000000005"),
                            Abbreviation = "pp",
                            CopperValue = 1000,
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            Label = "Platinum",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid?>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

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

                    b.Property<bool>("Restores")
                        .HasColumnType("INTEGER")
                        .HasColumnName("restores");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("roll_definition");
                });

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

                    b.Property<int>("Order")
                        .HasColumnType("INTEGER")
                        .HasColumnName("order");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<int>("Repeat")
                        .HasColumnType("INTEGER")
                        .HasColumnName("repeat");

                    b.Property<string>("RepeatMode")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("repeat_mode");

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

                    b.HasIndex("RollDefinitionId");

                    b.ToTable("roll_part");
                });

            modelBuilder.Entity("GameAccountant.Domain.Spell", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<string>("CastingTime")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("casting_time");

                    b.Property<string>("Classes")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("classes");

                    b.Property<string>("Components")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("components");

                    b.Property<bool>("Concentration")
                        .HasColumnType("INTEGER")
                        .HasColumnName("concentration");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("DescriptionMd")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description_md");

                    b.Property<string>("Duration")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("duration");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<int>("Level")
                        .HasColumnType("INTEGER")
                        .HasColumnName("level");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    b.Property<string>("Range")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("range");

                    b.Property<bool>("Ritual")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ritual");

                    b.Property<string>("School")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("school");

                    b.Property<string>("SummaryMd")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("summary_md");

                    b.Property<string>("UpLevel")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("up_level");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("url");

                    b.HasKey("Id");

                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("spell");
                });

            modelBuilder.Entity("GameAccountant.Domain.ActiveEffect", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.Encounter", null)
                        .WithMany()
                        .HasForeignKey("EncounterId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    b.HasOne("GameAccountant.Domain.ActorType", null)
                        .WithMany()
                        .HasForeignKey("ActorTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            modelBuilder.Entity("GameAccountant.Domain.ActorAbility", b =>
                {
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

            modelBuilder.Entity("GameAccountant.Domain.ActorCondition", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.Condition", null)
                        .WithMany()
                        .HasForeignKey("ConditionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.ActorSkill", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.AvailableItem", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.MagicItem", null)
                        .WithMany()
                        .HasForeignKey("MagicItemId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("GameAccountant.Domain.BankAsset", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.MonetaryItem", null)
                        .WithMany()
                        .HasForeignKey("MonetaryItemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.BankTransaction", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.MonetaryItem", null)
                        .WithMany()
                        .HasForeignKey("MonetaryItemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.Calendar", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            modelBuilder.Entity("GameAccountant.Domain.CalendarMonth", b =>
                {
                    b.HasOne("GameAccountant.Domain.Calendar", null)
                        .WithMany()
                        .HasForeignKey("CalendarId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.CalendarWeekday", b =>
                {
                    b.HasOne("GameAccountant.Domain.Calendar", null)
                        .WithMany()
                        .HasForeignKey("CalendarId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.CampaignAbility", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.Condition", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            modelBuilder.Entity("GameAccountant.Domain.Counter", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.CounterResetType", null)
                        .WithMany()
                        .HasForeignKey("CounterResetTypeId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("GameAccountant.Domain.CounterResetType", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            modelBuilder.Entity("GameAccountant.Domain.Encounter", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.EncounterActor", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.SetNull);

                    b.HasOne("GameAccountant.Domain.Encounter", null)
                        .WithMany()
                        .HasForeignKey("EncounterId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.FavoredAction", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.RollDefinition", null)
                        .WithMany()
                        .HasForeignKey("RollDefinitionId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("GameAccountant.Domain.GameCharacter", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithOne()
                        .HasForeignKey("GameAccountant.Domain.GameCharacter", "ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.GameEvent", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.SetNull);

                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.Encounter", null)
                        .WithMany()
                        .HasForeignKey("EncounterId")
                        .OnDelete(DeleteBehavior.SetNull);

                    b.HasOne("GameAccountant.Domain.GameEventType", null)
                        .WithMany()
                        .HasForeignKey("GameEventTypeId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("GameAccountant.Domain.GameEventType", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");

                    b.HasOne("GameAccountant.Domain.GameEventType", null)
                        .WithMany()
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("GameAccountant.Domain.InventoryItem", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.Counter", null)
                        .WithMany()
                        .HasForeignKey("CounterId")
                        .OnDelete(DeleteBehavior.SetNull);

                    b.HasOne("GameAccountant.Domain.MagicItem", null)
                        .WithMany()
                        .HasForeignKey("MagicItemId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("GameAccountant.Domain.KnownSpell", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.RollDefinition", null)
                        .WithMany()
                        .HasForeignKey("RollDefinitionId")
                        .OnDelete(DeleteBehavior.SetNull);

                    b.HasOne("GameAccountant.Domain.Spell", null)
                        .WithMany()
                        .HasForeignKey("SpellId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("GameAccountant.Domain.InventoryItem", null)
                        .WithMany()
                        .HasForeignKey("SpellbookId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            modelBuilder.Entity("GameAccountant.Domain.LevelStats", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.MagicItem", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
                {
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("GameAccountant.Domain.RollPart", b =>
                {
                    b.HasOne("GameAccountant.Domain.RollDefinition", null)
                        .WithMany()
                        .HasForeignKey("RollDefinitionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.Spell", b =>
                {
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}

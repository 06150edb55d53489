/*
 * Describes to Entity Framework Core the whole database model as it stands once the
 * AddEncounterTables migration is applied: every entity's columns, key, indexes, table name, seed
 * rows and foreign keys, all using SQLite column types (TEXT, INTEGER, REAL). BuildTargetModel
 * makes two passes over the same entity names. The first pass declares each entity's properties,
 * key, indexes, table and HasData rows. The second pass, starting at the second Actor block, adds
 * only the relationships, so every entity a relationship names is already declared. Entities are
 * named by type-name strings with no navigations, and the seed rows link to each other through
 * fixed Guid values.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace GameAccountant.Data.Migrations
{
    public partial class AddEncounterTables : Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {

            // A model-level annotation recording the Entity Framework Core version the model was
            // built with. It maps to no table or column and does not change the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.11");

            // Actor rows hold the per-creature data (label, hp_max, damage, active and template
            // flags) that most per-actor tables below point back to through actor_id. Deleting an
            // actor therefore fans out through many cascades in the relationship pass.
            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    // Guid primary key stored as TEXT. ValueGeneratedOnAdd lets EF Core create a
                    // new Guid on insert when the entity's Id is still Guid.Empty, so callers need
                    // not assign one. Every entity in this model declares its Id the same way.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Non-nullable, so every actor must name an actor_type row. The relationship
                    // pass makes it required with cascade, so deleting a type deletes all of its
                    // actors.
                    b.Property<Guid>("ActorTypeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_type_id");

                    // Nullable, so an actor may belong to no campaign. SQLite treats NULLs as
                    // distinct in unique indexes, so the (campaign_id, label) index below only
                    // enforces label uniqueness among actors that have a campaign. Two
                    // campaign-less actors with the same label are both accepted.
                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    // The SQLite provider stores DateTime as TEXT. The seed rows set it to year 1,
                    // month 1, day 1 with kind Unspecified, which is DateTime's minimum value, not
                    // a real creation time.
                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    // Plain int with no check constraint in the model, so the database accepts any
                    // value, including negatives or values above hp_max.
                    b.Property<int>("Damage")
                        .HasColumnType("INTEGER")
                        .HasColumnName("damage");

                    // Nullable timestamp. While it is null, the row counts toward the filtered
                    // unique index below. Once it is set, the row drops out of that index and its
                    // label can be used again in the same campaign.
                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // IsRequired makes this TEXT column NOT NULL. The seeded actors store an empty
                    // string here to satisfy that rule.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    // Integer maximum; the two seeded actors carry 45 and 29. The database does
                    // not compare it against damage.
                    b.Property<int>("HpMax")
                        .HasColumnType("INTEGER")
                        .HasColumnName("hp_max");

                    // Booleans map to SQLite INTEGER columns, which EF Core writes as 0 or 1. The
                    // same mapping applies to is_template and to every other bool in this model.
                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_active");

                    b.Property<bool>("IsTemplate")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_template");

                    // Required TEXT label, which is the second column of the per-campaign unique
                    // index. Comparison uses SQLite's default binary collation, so labels that
                    // differ only in letter case count as distinct.
                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    // Required Guid with no foreign key anywhere in this model, so the database
                    // never checks it against another table. Every seed row in this model sets it
                    // to the same constant.
                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // Required timestamp like created_utc. Nothing in the model updates it
                    // automatically; whatever writes the row must set it.
                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    // Primary key on id alone. Every uniqueness rule over other columns is
                    // declared by the HasIndex calls that follow.
                    b.HasKey("Id");

                    // Non-unique index on the actor_type foreign key. It lets lookups by type, and
                    // the cascade delete from actor_type, find matching actors without scanning
                    // the table.
                    b.HasIndex("ActorTypeId");

                    // Filtered unique index: the label must be unique within a campaign only among
                    // rows whose deleted_utc is NULL. For example, a live actor labelled X in
                    // campaign C blocks a second live X in C. After the first X gets a deleted_utc
                    // value, a new X can be inserted. The filter text quotes the column name as
                    // SQLite expects.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Maps the entity to the table actor. The relationship blocks below reach it
                    // through the entity name, not the table name.
                    b.ToTable("actor");

                    // Seeds two actors. Both use the first seeded actor_type row and the second
                    // seeded campaign, with hp_max 45 and 29, and their ids are the ones the two
                    // seeded game_character rows reference. deleted_utc is omitted, so it seeds as
                    // NULL. EF Core matches seed rows by key, so later changes to these values
                    // become updates or deletes in a later migration.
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

            // Join rows giving an actor a score and a save_proficient flag for one campaign
            // ability. Both parent links cascade, so the row disappears with either the actor or
            // the ability.
            modelBuilder.Entity("GameAccountant.Domain.ActorAbility", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // References CampaignAbility, whose table is named ability, not a table named
                    // for actor abilities. The link is declared in the relationship pass.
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

                    // Stored as INTEGER 0 or 1. It sits alongside score, and no constraint ties
                    // the two together.
                    b.Property<bool>("SaveProficient")
                        .HasColumnType("INTEGER")
                        .HasColumnName("save_proficient");

                    // Plain int with no range constraint in the model.
                    b.Property<int>("Score")
                        .HasColumnType("INTEGER")
                        .HasColumnName("score");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Separate index for the ability foreign key. The composite unique index below
                    // leads with actor_id, so it cannot serve lookups or cascade deletes by
                    // ability_id alone.
                    b.HasIndex("AbilityId");

                    // Unique with no deleted_utc filter, so a row still counts after deleted_utc
                    // is set. Inserting a second row for the same actor and ability fails even
                    // when the first one is marked deleted.
                    b.HasIndex("ActorId", "AbilityId")
                        .IsUnique();

                    // Maps the join entity to the table actor_ability.
                    b.ToTable("actor_ability");
                });

            // Join rows that attach a condition to an actor. Deleting either the actor or the
            // condition removes the row through cascade.
            modelBuilder.Entity("GameAccountant.Domain.ActorCondition", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Required actor reference; the relationship pass cascades deletes from actor
                    // to this row.
                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    // Required reference to a condition row, which may belong to a campaign or to
                    // none.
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

                    // Index for the condition foreign key alone, for the same reason as on
                    // actor_ability: the unique index leads with actor_id.
                    b.HasIndex("ConditionId");

                    // Unique over (actor_id, condition_id) with no deleted_utc filter. An actor
                    // can hold one row per condition, and a row with deleted_utc set still blocks
                    // a new one.
                    b.HasIndex("ActorId", "ConditionId")
                        .IsUnique();

                    b.ToTable("actor_condition");
                });

            // Per-actor skill flags keyed by skill name text instead of a foreign key. The
            // database checks the names against no table.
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

                    // Independent bool; the model has no constraint that requires is_proficient
                    // when has_expertise is set.
                    b.Property<bool>("HasExpertise")
                        .HasColumnType("INTEGER")
                        .HasColumnName("has_expertise");

                    // Stored as INTEGER 0 or 1, alongside has_expertise.
                    b.Property<bool>("IsProficient")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_proficient");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // Required free text, which forms part of the unique index below. Under
                    // SQLite's default binary collation, Stealth and stealth count as different
                    // skills for the same actor.
                    b.Property<string>("SkillName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("skill_name");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Unique over (actor_id, skill_name) with no deleted_utc filter, so a deleted
                    // row still occupies its skill name for that actor.
                    b.HasIndex("ActorId", "SkillName")
                        .IsUnique();

                    // Maps the entity to the table actor_skill.
                    b.ToTable("actor_skill");
                });

            // Lookup rows that classify actors. Every actor must reference one, and deleting a
            // type cascades to its actors and on through all of their dependent rows.
            modelBuilder.Entity("GameAccountant.Domain.ActorType", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Nullable, and the relationship pass declares no foreign key for it, so the
                    // database does not check it against campaign.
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

                    // Primary key only. No unique index exists on label, so two types may share a
                    // label.
                    b.HasKey("Id");

                    // Maps the entity to the table actor_type.
                    b.ToTable("actor_type");

                    // Seeds three types with the labels Player Character, Non-Player Character and
                    // Monster. campaign_id is omitted, so it seeds as NULL. The first of these
                    // rows is the type both seeded actors reference.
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

            // Catalog entries a campaign offers. Each holds display text for armor class, damage,
            // properties and mastery, plus cost_copper, weight, strength and stealth fields and an
            // optional magic_item link.
            modelBuilder.Entity("GameAccountant.Domain.AvailableItem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Required free text, not a number, so the database applies no numeric rule to
                    // it. damage_text and properties_text below are handled the same way.
                    b.Property<string>("ArmorClassText")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("armor_class_text");

                    // Non-nullable, so every catalog entry belongs to a campaign, and deleting
                    // that campaign deletes the entry through cascade.
                    b.Property<Guid>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    // Required text; the database does not restrict which category strings it
                    // accepts.
                    b.Property<string>("Category")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("category");

                    // Whole-number price in an int column. By the seeded copper_value figures, a
                    // cost of 250 equals two of the row valued 100 plus five of the row valued 10.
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

                    // Required text, which has no index or foreign key behind it.
                    b.Property<string>("Kind")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("kind");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    // Optional link to magic_item. The relationship pass uses SetNull, so deleting
                    // the magic item clears this column but keeps the catalog entry.
                    b.Property<Guid?>("MagicItemId")
                        .HasColumnType("TEXT")
                        .HasColumnName("magic_item_id");

                    // Required text even for entries where no mastery applies, so an empty string
                    // stands in for none.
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

                    // Stored as INTEGER 0 or 1.
                    b.Property<bool>("StealthDisadvantage")
                        .HasColumnType("INTEGER")
                        .HasColumnName("stealth_disadvantage");

                    // Plain int; the model has no constraint on its range.
                    b.Property<int>("StrengthRequirement")
                        .HasColumnType("INTEGER")
                        .HasColumnName("strength_requirement");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    // REAL column holding a binary floating-point value. Fractional weights such
                    // as 0.5 fit, but sums of many weights can carry small rounding differences.
                    b.Property<double>("Weight")
                        .HasColumnType("REAL")
                        .HasColumnName("weight");

                    b.HasKey("Id");

                    // Index for the optional magic_item foreign key, used by lookups and by the
                    // SetNull on delete.
                    b.HasIndex("MagicItemId");

                    // Labels must be unique within a campaign among rows with a NULL deleted_utc.
                    // campaign_id is non-nullable here, so every live entry takes part in the
                    // check.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Maps the entity to the table available_item.
                    b.ToTable("available_item");
                });

            // Current holding of one currency by one actor, as a quantity per actor and currency
            // pair. Deleting either the actor or the currency deletes the row.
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

                    // Required reference to monetary_item, which cascades on delete.
                    b.Property<Guid>("MonetaryItemId")
                        .HasColumnType("TEXT")
                        .HasColumnName("monetary_item_id");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // Plain int with no constraint, so the database accepts negative quantities.
                    b.Property<int>("Quantity")
                        .HasColumnType("INTEGER")
                        .HasColumnName("quantity");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Index for the currency foreign key alone, needed because the unique index
                    // below leads with actor_id.
                    b.HasIndex("MonetaryItemId");

                    // Unique over (actor_id, monetary_item_id) with no deleted_utc filter. A
                    // second row for the same actor and currency is rejected even when the first
                    // has deleted_utc set.
                    b.HasIndex("ActorId", "MonetaryItemId")
                        .IsUnique();

                    // Maps the entity to the table bank_asset.
                    b.ToTable("bank_asset");
                });

            // Ledger of currency changes per actor. Unlike bank_asset it has no unique index, so
            // any number of rows may exist for the same actor and currency.
            modelBuilder.Entity("GameAccountant.Domain.BankTransaction", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    // Int stored with each ledger row. The database does not check it against
                    // bank_asset.quantity or against earlier rows.
                    b.Property<int>("Balance")
                        .HasColumnType("INTEGER")
                        .HasColumnName("balance");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // In-game time as a 64-bit integer, kept apart from the real-world
                    // timestamp_utc. campaign and encounter carry game_time columns of the same
                    // type.
                    b.Property<long>("GameTime")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time");

                    // Required Guid with no foreign key or index in this model. The database
                    // neither checks it against actor nor changes it when that actor is deleted.
                    b.Property<Guid>("InitiatedByActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("initiated_by_actor_id");

                    // Stored as INTEGER 0 or 1.
                    b.Property<bool>("IsTransfer")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_transfer");

                    b.Property<Guid>("MonetaryItemId")
                        .HasColumnType("TEXT")
                        .HasColumnName("monetary_item_id");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // Signed int. The model has no constraint keeping it positive or non-zero, so
                    // withdrawals and deposits can share this column.
                    b.Property<int>("QuantityChange")
                        .HasColumnType("INTEGER")
                        .HasColumnName("quantity_change");

                    // Required real-world timestamp, separate from created_utc and updated_utc.
                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("timestamp_utc");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Index for the actor foreign key, used by per-actor queries and by the
                    // cascade delete from actor.
                    b.HasIndex("ActorId");

                    // Index for the currency foreign key, used the same way for the cascade from
                    // monetary_item.
                    b.HasIndex("MonetaryItemId");

                    // Maps the entity to the table bank_transaction.
                    b.ToTable("bank_transaction");
                });

            // Calendar definition: time units per day, week length, month count and start year.
            // Its months and weekdays live in gt_month and gt_weekday and are deleted with it
            // through cascade.
            modelBuilder.Entity("GameAccountant.Domain.Calendar", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Optional campaign link. The relationship pass gives it no OnDelete call, so
                    // deleting a campaign does not cascade to its calendar.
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

                    // Plain int. The seed sets 1, which matches day_num 1 among the seeded
                    // weekdays; those weekdays are numbered 1 to 7.
                    b.Property<int>("EpochWeekday")
                        .HasColumnType("INTEGER")
                        .HasColumnName("epoch_weekday");

                    // Stored as INTEGER 0 or 1; the seed sets it to true.
                    b.Property<bool>("HolidaysBreakWeekCycle")
                        .HasColumnType("INTEGER")
                        .HasColumnName("holidays_break_week_cycle");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    // With the seeded num_hours of 24 and num_minutes of 60, a day holds 24 × 60 =
                    // 1440 minutes by these two columns.
                    b.Property<int>("NumHours")
                        .HasColumnType("INTEGER")
                        .HasColumnName("num_hours");

                    // Plain int, seeded as 60. No constraint keeps it above zero.
                    b.Property<int>("NumMinutes")
                        .HasColumnType("INTEGER")
                        .HasColumnName("num_minutes");

                    // The seed sets 12 but seeds 17 gt_month rows for the same calendar. Twelve of
                    // those rows have is_holiday false; the other five are single-day rows with
                    // is_holiday true.
                    b.Property<int>("NumMonths")
                        .HasColumnType("INTEGER")
                        .HasColumnName("num_months");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // Plain int, seeded as 1.
                    b.Property<int>("StartYear")
                        .HasColumnType("INTEGER")
                        .HasColumnName("start_year");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    // Required, so the seeded calendar stores an empty string here.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("url");

                    // The seed sets 7, equal to the number of gt_weekday rows it seeds for this
                    // calendar.
                    b.Property<int>("WeekLength")
                        .HasColumnType("INTEGER")
                        .HasColumnName("week_length");

                    b.HasKey("Id");

                    // At most one live calendar per campaign: rows with deleted_utc set are left
                    // out of the check. Because SQLite treats NULLs as distinct, any number of
                    // calendars may have no campaign.
                    b.HasIndex("CampaignId")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Table gt_calendar, with the schema passed as null for the default. gt_month
                    // and gt_weekday share the gt_ prefix.
                    b.ToTable("gt_calendar", (string)null);

                    // Seeds one calendar tied to the second seeded campaign. That campaign's own
                    // calendar_id names this calendar, so the two rows point at each other. Only
                    // calendar.campaign_id has a foreign key behind it.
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

            // One named span of days in a calendar year, with start_day and end_day and an
            // is_holiday flag. The seed rows treat both ends as inclusive, for example 1 to 30 and
            // then 31 to 60.
            modelBuilder.Entity("GameAccountant.Domain.CalendarMonth", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Required text; the seed fills it for two months and stores an empty string
                    // elsewhere.
                    b.Property<string>("AltName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("alt_name");

                    // The property CalendarId maps to the column gt_calendar_id, not calendar_id.
                    // Hand-written SQL must use the column name.
                    b.Property<Guid>("CalendarId")
                        .HasColumnType("TEXT")
                        .HasColumnName("gt_calendar_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // Day number that closes the span; a one-day holiday has the same start_day
                    // and end_day, for example 61 and 61.
                    b.Property<int>("EndDay")
                        .HasColumnType("INTEGER")
                        .HasColumnName("end_day");

                    // Stored as INTEGER 0 or 1. In the seed, every row with this flag set spans
                    // exactly one day.
                    b.Property<bool>("IsHoliday")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_holiday");

                    b.Property<string>("MonthName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("month_name");

                    // Sequence number, unique within a calendar through the index below. The seed
                    // numbers holidays too, so the numbers run from 1 to 17.
                    b.Property<int>("MonthNum")
                        .HasColumnType("INTEGER")
                        .HasColumnName("month_num");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // First day of the span. Nothing in the model stops spans from overlapping or
                    // leaving gaps.
                    b.Property<int>("StartDay")
                        .HasColumnType("INTEGER")
                        .HasColumnName("start_day");

                    // Nullable int; every seeded month leaves it NULL by omitting it.
                    b.Property<int?>("StartingWeekday")
                        .HasColumnType("INTEGER")
                        .HasColumnName("starting_weekday");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Unique over (gt_calendar_id, month_num) with no deleted_utc filter, so a
                    // deleted month still holds its number.
                    b.HasIndex("CalendarId", "MonthNum")
                        .IsUnique();

                    // Table gt_month, with the schema passed as null for the default.
                    b.ToTable("gt_month", (string)null);

                    // Seeds 17 rows covering days 1 to 365 with no gaps or overlaps. Twelve
                    // regular rows span 30 days each (1–30, 31–60, 62–91 and so on to 336–365),
                    // and five one-day holidays fall on days 61, 122, 183, 244 and 305. Check: 12
                    // × 30 + 5 × 1 = 365.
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

            // Named weekdays of a calendar, numbered by day_num, and deleted with their calendar
            // through cascade.
            modelBuilder.Entity("GameAccountant.Domain.CalendarWeekday", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Required, so each seeded weekday stores an empty string.
                    b.Property<string>("AltName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("alt_name");

                    // Maps to the column gt_calendar_id, as in gt_month.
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

                    // Position within the week, unique per calendar through the index below.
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

                    // Unique over (gt_calendar_id, day_num) with no deleted_utc filter, so a
                    // deleted weekday still holds its number.
                    b.HasIndex("CalendarId", "DayNum")
                        .IsUnique();

                    // Table gt_weekday, with the schema passed as null for the default.
                    b.ToTable("gt_weekday", (string)null);

                    // Seeds seven weekdays numbered 1 to 7 for the seeded calendar, matching its
                    // week_length of 7 and its epoch_weekday of 1.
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

            // Top-level grouping row. Deleting a campaign cascades to its encounters, abilities,
            // available items, magic items and spells, and on to their own dependents. Actors,
            // calendars and conditions that reference it are not cascaded.
            modelBuilder.Entity("GameAccountant.Domain.Campaign", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Nullable, with no foreign key declared for it anywhere in this model, so the
                    // database does not check it. The enforced link runs the other way, from
                    // gt_calendar.campaign_id.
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

                    // Required, so the seeded campaigns store an empty string here.
                    b.Property<string>("GameLocation")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("game_location");

                    // 64-bit in-game time, seeded as 0 for every campaign.
                    b.Property<long>("GameTime")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time");

                    // Stored as INTEGER 0 or 1. Only the first seeded campaign sets it, and no
                    // unique index limits how many rows may have it set.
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

                    // Plain int, seeded as 0 for every campaign.
                    b.Property<int>("YearOffset")
                        .HasColumnType("INTEGER")
                        .HasColumnName("year_offset");

                    b.HasKey("Id");

                    // Labels are unique across all live campaigns, not within any parent. Deleting
                    // a campaign by setting deleted_utc frees its label.
                    b.HasIndex("Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Maps the entity to the table campaign.
                    b.ToTable("campaign");

                    // Seeds four campaigns. Only the first has is_baseline set, and only the
                    // second has a calendar_id, which names the seeded calendar. The other three
                    // omit calendar_id, so it seeds as NULL.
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

            // Per-campaign ability definitions with a short label, a long_name and an ordinal,
            // stored in a table named ability. actor_ability rows point here and are deleted with
            // them.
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

                    // Required text beside the shorter label; it is not part of any index.
                    b.Property<string>("LongName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("long_name");

                    // Plain int with no unique index, so two abilities in one campaign may share
                    // an ordinal.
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

                    // Labels must be unique per campaign among rows with a NULL deleted_utc.
                    // campaign_id is non-nullable, so every live row takes part.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Table ability, with the schema passed as null for the default.
                    b.ToTable("ability", (string)null);
                });

            // Condition definitions, optionally scoped to a campaign. actor_condition rows link
            // actors to them and are deleted when the condition is.
            modelBuilder.Entity("GameAccountant.Domain.Condition", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Nullable campaign link. With no OnDelete call in the relationship pass,
                    // deleting the campaign does not cascade to its conditions.
                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    // Required text; the database does not restrict which category strings it
                    // accepts.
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

                    // Filtered unique index like actor's. Because SQLite treats NULLs as distinct,
                    // two conditions with no campaign may share a label.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Maps the entity to the table condition.
                    b.ToTable("condition");
                });

            // Named per-actor tallies with a current and a maximum value held as 64-bit integers,
            // and a display_tab and short_label for presentation.
            modelBuilder.Entity("GameAccountant.Domain.Counter", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    // 64-bit integer. No check ties counter_value to counter_max_value, so the
                    // database accepts a value above the maximum or below zero.
                    b.Property<long>("CounterMaxValue")
                        .HasColumnType("INTEGER")
                        .HasColumnName("counter_max_value");

                    // 64-bit integer, stored as INTEGER like the maximum.
                    b.Property<long>("CounterValue")
                        .HasColumnType("INTEGER")
                        .HasColumnName("counter_value");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // Required text, which has no index or foreign key behind it.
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

                    // Required text beside label. It is not part of any index, so duplicates are
                    // allowed.
                    b.Property<string>("ShortLabel")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("short_label");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Labels must be unique per actor among live counters. favored_action and
                    // roll_definition each carry a nullable counter_label text column with no
                    // foreign key, so their matching by label is not enforced by the database.
                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Maps the entity to the table counter.
                    b.ToTable("counter");
                });

            // One encounter within a campaign, tracking round, current combatant, game time,
            // location and an end time. encounter_actor rows hold the participants and are deleted
            // with it.
            modelBuilder.Entity("GameAccountant.Domain.Encounter", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Required campaign link with cascade, so deleting the campaign removes its
                    // encounters and, in turn, their participants.
                    b.Property<Guid>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    // Nullable Guid with no foreign key in this model. Nothing stops it from
                    // naming a row that is gone, and deleting an encounter_actor leaves it
                    // unchanged.
                    b.Property<Guid?>("CurrentCombatantId")
                        .HasColumnType("TEXT")
                        .HasColumnName("current_combatant_id");

                    // Plain int with no range constraint.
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

                    // Nullable and separate from deleted_utc, so an ended encounter is still a
                    // live row for every index and query that filters on deleted_utc.
                    b.Property<DateTime?>("EndedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("ended_utc");

                    b.Property<string>("GameLocation")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("game_location");

                    // 64-bit in-game time, the same type as campaign.game_time.
                    b.Property<long>("GameTime")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    // No unique index covers it, so the database enforces no numbering within a
                    // campaign.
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

                    // Non-unique index on the campaign foreign key, used by per-campaign queries
                    // and by the cascade delete.
                    b.HasIndex("CampaignId");

                    // Maps the entity to the table encounter.
                    b.ToTable("encounter");
                });

            // A participant in an encounter. It keeps its own label, ac and initiative figures, so
            // the row stays usable after its linked actor is deleted and actor_id is cleared.
            modelBuilder.Entity("GameAccountant.Domain.EncounterActor", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Int copied onto the participant row. Nothing in the model keeps it in step
                    // with any actor-side value.
                    b.Property<int>("Ac")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ac");

                    // Nullable with SetNull on delete: deleting the actor keeps the participant
                    // and clears actor_id. The nullable column also allows participants that never
                    // had an actor.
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

                    // Stored as REAL, while initiative_roll is INTEGER, so this column can hold
                    // fractional values that the roll column cannot.
                    b.Property<double>("Initiative")
                        .HasColumnType("REAL")
                        .HasColumnName("initiative");

                    // Integer roll stored beside the REAL initiative; the model does not derive
                    // one from the other.
                    b.Property<int>("InitiativeRoll")
                        .HasColumnType("INTEGER")
                        .HasColumnName("initiative_roll");

                    // Required text. There is no unique index, so several participants in one
                    // encounter may share a label.
                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // Accumulated seconds as REAL, so fractions of a second are kept.
                    b.Property<double>("TotalTurnSeconds")
                        .HasColumnType("REAL")
                        .HasColumnName("total_turn_seconds");

                    // Nullable; NULL whenever no turn start time is recorded for the participant.
                    b.Property<DateTime?>("TurnStartedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("turn_started_utc");

                    // Plain int counter with no constraint.
                    b.Property<int>("TurnsTaken")
                        .HasColumnType("INTEGER")
                        .HasColumnName("turns_taken");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Index for the optional actor foreign key, used by the SetNull on actor
                    // delete.
                    b.HasIndex("ActorId");

                    // Index for the encounter foreign key, used by the cascade from encounter.
                    b.HasIndex("EncounterId");

                    // Maps the entity to the table encounter_actor.
                    b.ToTable("encounter_actor");
                });

            // Per-actor entries grouped by action_group with a ranking number, each optionally
            // tied to a roll definition and naming a condition or counter by text.
            modelBuilder.Entity("GameAccountant.Domain.FavoredAction", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Required text, not backed by any foreign key.
                    b.Property<string>("ActionGroup")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("action_group");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    // Not marked IsRequired, so unlike most string columns here it is nullable.
                    // counter_label below is the same, and neither has a foreign key.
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

                    // Stored as INTEGER 0 or 1.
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

                    // Plain int with no unique index, so two entries of one actor may share a
                    // ranking.
                    b.Property<int>("Ranking")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ranking");

                    // Optional link to roll_definition with SetNull, so deleting the definition
                    // keeps this row and clears the column.
                    b.Property<Guid?>("RollDefinitionId")
                        .HasColumnType("TEXT")
                        .HasColumnName("roll_definition_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Index for the optional roll_definition foreign key, used by the SetNull on
                    // delete.
                    b.HasIndex("RollDefinitionId");

                    // Labels must be unique per actor among rows with a NULL deleted_utc.
                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Maps the entity to the table favored_action.
                    b.ToTable("favored_action");
                });

            // Extra character-sheet data for exactly one actor, joined one-to-one through a unique
            // actor_id and deleted with that actor.
            modelBuilder.Entity("GameAccountant.Domain.GameCharacter", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Required, and unique through the index below, which is what limits each
                    // actor to one row here.
                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    // Plain int, seeded as 0 for both characters.
                    b.Property<int>("CriticalOn")
                        .HasColumnType("INTEGER")
                        .HasColumnName("critical_on");

                    // Nullable date, kept apart from deleted_utc, so a retired character is still
                    // a live row.
                    b.Property<DateTime?>("DateRetired")
                        .HasColumnType("TEXT")
                        .HasColumnName("date_retired");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // Required text; the seed copies each actor's label into it.
                    b.Property<string>("FullName")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("full_name");

                    // Plain int, seeded as 0. Nothing in the model combines it with actor.hp_max.
                    b.Property<int>("HpMaxAdjust")
                        .HasColumnType("INTEGER")
                        .HasColumnName("hp_max_adjust");

                    // Plain int, seeded as 1 for both characters.
                    b.Property<int>("Level")
                        .HasColumnType("INTEGER")
                        .HasColumnName("level");

                    // Required, so the seed stores an empty string when there is none.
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

                    // Plain int, seeded as 0 for both characters.
                    b.Property<int>("ProficiencyBonusOverride")
                        .HasColumnType("INTEGER")
                        .HasColumnName("proficiency_bonus_override");

                    // Required text with no foreign key to the ability table, so the database does
                    // not check the value. The seed stores an empty string.
                    b.Property<string>("SpellcastingAbility")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("spellcasting_ability");

                    // Plain int, seeded as 0.
                    b.Property<int>("TempHp")
                        .HasColumnType("INTEGER")
                        .HasColumnName("temp_hp");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Unique with no deleted_utc filter. An actor can have only one game_character
                    // row, deleted or not, which makes the relationship below one-to-one.
                    b.HasIndex("ActorId")
                        .IsUnique();

                    // Maps the entity to the table game_character.
                    b.ToTable("game_character");

                    // Seeds one character for each of the two seeded actors, linked by actor_id.
                    // Both are level 1 with zero adjustments, and full_name repeats each actor's
                    // label.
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
                            PlayerName = "Pat Sample",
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
                            PlayerName = "Pat Sample",
                            ProficiencyBonusOverride = 0,
                            SpellcastingAbility = "",
                            TempHp = 0,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            // Items an actor carries, with count, weight, cost and charges, optionally linked to a
            // magic item and to a counter. Deleting either linked row only clears the link.
            modelBuilder.Entity("GameAccountant.Domain.InventoryItem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    // Plain int with no check against magic_item.charges.
                    b.Property<int>("ChargesRemaining")
                        .HasColumnType("INTEGER")
                        .HasColumnName("charges_remaining");

                    // Whole-number price, as in available_item.cost_copper.
                    b.Property<int>("CostCopper")
                        .HasColumnType("INTEGER")
                        .HasColumnName("cost_copper");

                    // Plain int; the database does not keep it positive.
                    b.Property<int>("Count")
                        .HasColumnType("INTEGER")
                        .HasColumnName("count");

                    // Optional counter link with SetNull, so deleting the counter keeps the item
                    // and clears this column.
                    b.Property<Guid?>("CounterId")
                        .HasColumnType("TEXT")
                        .HasColumnName("counter_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // Required, so an empty string stands in for no description.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    // Optional magic_item link with SetNull, as in available_item.
                    b.Property<Guid?>("MagicItemId")
                        .HasColumnType("TEXT")
                        .HasColumnName("magic_item_id");

                    // Required text, so an empty string stands in for no notes.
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

                    // REAL, as in available_item.weight.
                    b.Property<double>("Weight")
                        .HasColumnType("REAL")
                        .HasColumnName("weight");

                    b.HasKey("Id");

                    // Index for the optional counter foreign key, used by the SetNull on counter
                    // delete.
                    b.HasIndex("CounterId");

                    // Index for the optional magic_item foreign key, used by the SetNull on
                    // delete.
                    b.HasIndex("MagicItemId");

                    // Labels must be unique per actor among live items. An actor holding two of
                    // the same item needs either one row with count 2 or two differently labelled
                    // rows.
                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Maps the entity to the table inventory_item.
                    b.ToTable("inventory_item");
                });

            // Spells an actor knows, with a prepared flag and a ranking, optionally tied to a roll
            // definition and to an inventory item through spellbook_id.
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

                    // Stored as INTEGER 0 or 1.
                    b.Property<bool>("Prepared")
                        .HasColumnType("INTEGER")
                        .HasColumnName("prepared");

                    // Plain int with no unique index.
                    b.Property<int>("Ranking")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ranking");

                    // Optional roll_definition link with SetNull on delete.
                    b.Property<Guid?>("RollDefinitionId")
                        .HasColumnType("TEXT")
                        .HasColumnName("roll_definition_id");

                    // Required spell link with cascade, so deleting the spell removes every
                    // actor's known_spell row for it.
                    b.Property<Guid>("SpellId")
                        .HasColumnType("TEXT")
                        .HasColumnName("spell_id");

                    // Points at inventory_item, not at a table of its own. Deleting that item
                    // keeps the known spell and clears the column through SetNull.
                    b.Property<Guid?>("SpellbookId")
                        .HasColumnType("TEXT")
                        .HasColumnName("spellbook_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Index for the optional roll_definition foreign key.
                    b.HasIndex("RollDefinitionId");

                    // Index for the spell foreign key alone, needed because the unique index below
                    // leads with actor_id.
                    b.HasIndex("SpellId");

                    // Index for the optional spellbook foreign key, used by the SetNull when the
                    // item is deleted.
                    b.HasIndex("SpellbookId");

                    // One live row per actor and spell: a row with deleted_utc set drops out, so
                    // the same spell can be added again after deletion.
                    b.HasIndex("ActorId", "SpellId")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Maps the entity to the table known_spell.
                    b.ToTable("known_spell");
                });

            // Numbered stat rows per actor. Figures such as ac, hp_max, save_dc, speed, passive
            // scores and proficiency_bonus are plain stored columns, and the database computes
            // none of them.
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

                    // Plain int, separate from ordinal. Only ordinal is unique per actor, so two
                    // rows may share an actor_level.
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

                    // Nullable here, unlike game_time on campaign, encounter and bank_transaction.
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

                    // Plain int stored beside initiative_bonus.
                    b.Property<int>("InitiativeTiebreaker")
                        .HasColumnType("INTEGER")
                        .HasColumnName("initiative_tiebreaker");

                    // Sequence number per actor, unique through the index below.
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

                    // Unique over (actor_id, ordinal) with no deleted_utc filter, so a deleted row
                    // still holds its ordinal.
                    b.HasIndex("ActorId", "Ordinal")
                        .IsUnique();

                    // Maps the entity to the table level_stats.
                    b.ToTable("level_stats");
                });

            // Magic item definitions owned by a campaign. available_item and inventory_item link
            // here with SetNull, so deleting a magic item leaves those rows in place.
            modelBuilder.Entity("GameAccountant.Domain.MagicItem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Required text even when requires_attunement is false, since no constraint
                    // ties the two; an empty string stands in for none.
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

                    // Plain int; inventory_item keeps its own charges_remaining per carried item.
                    b.Property<int>("Charges")
                        .HasColumnType("INTEGER")
                        .HasColumnName("charges");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // Stored as INTEGER 0 or 1.
                    b.Property<bool>("IsCursed")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_cursed");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // Required free text with no structure enforced by the database.
                    b.Property<string>("Properties")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("properties");

                    // Required text; the database does not restrict which rarity strings it
                    // accepts.
                    b.Property<string>("Rarity")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("rarity");

                    // Required text, so an empty string stands in for no recharge rule.
                    b.Property<string>("Recharge")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("recharge");

                    // Stored as INTEGER 0 or 1.
                    b.Property<bool>("RequiresAttunement")
                        .HasColumnType("INTEGER")
                        .HasColumnName("requires_attunement");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Only a plain index on campaign_id. The entity has no label column and no
                    // unique index, so the database enforces no uniqueness among a campaign's
                    // magic items.
                    b.HasIndex("CampaignId");

                    // Maps the entity to the table magic_item.
                    b.ToTable("magic_item");
                });

            // Currency definitions with no campaign column, shared by all actors. bank_asset and
            // bank_transaction reference them and are deleted with them.
            modelBuilder.Entity("GameAccountant.Domain.MonetaryItem", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Required text. It is not indexed, so two currencies may share an
                    // abbreviation.
                    b.Property<string>("Abbreviation")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("abbreviation");

                    // Value of one unit in the smallest seeded unit, as an int. No constraint
                    // keeps it positive.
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

                    // Labels are unique across all live currencies, since there is no campaign
                    // column to scope them.
                    b.HasIndex("Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Maps the entity to the table monetary_item.
                    b.ToTable("monetary_item");

                    // Seeds five currencies with copper_value 1, 10, 50, 100 and 1000. By those
                    // figures one Platinum equals ten Gold, one Gold equals two Electrum, and one
                    // Electrum equals five Silver.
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

            // Named roll definitions built from roll_part rows. Each is owned by an actor, or by
            // none when actor_id is NULL.
            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Nullable, yet the relationship pass gives it cascade. Deleting an actor
                    // deletes the actor's own definitions, while rows with a NULL actor_id are
                    // never touched.
                    b.Property<Guid?>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    // Nullable text with no foreign key, matched against counters only by whatever
                    // code reads it.
                    b.Property<string>("CounterLabel")
                        .HasColumnType("TEXT")
                        .HasColumnName("counter_label");

                    // This entity and roll_part are the only ones in the model without a
                    // created_utc column.
                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("description");

                    // The column is named group, a SQL keyword. EF Core quotes identifiers itself,
                    // but hand-written SQL must quote it too.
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

                    // Stored as INTEGER 0 or 1.
                    b.Property<bool>("Restores")
                        .HasColumnType("INTEGER")
                        .HasColumnName("restores");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // Labels must be unique per actor among live rows. Because SQLite treats NULLs
                    // as distinct, definitions with no actor are not checked against each other
                    // and may share a label.
                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Maps the entity to the table roll_definition.
                    b.ToTable("roll_definition");
                });

            // One component of a roll definition, with an order number and many settings. Most
            // optional text fields (ability, skill, damage_type, save_ability,
            // trigger_condition_name) are nullable and backed by no foreign key.
            modelBuilder.Entity("GameAccountant.Domain.RollPart", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Nullable text with no link to the ability table, so the database does not
                    // check the value.
                    b.Property<string>("Ability")
                        .HasColumnType("TEXT")
                        .HasColumnName("ability");

                    // Stored as INTEGER 0 or 1, like add_proficiency below.
                    b.Property<bool>("AddAbilityModifier")
                        .HasColumnType("INTEGER")
                        .HasColumnName("add_ability_modifier");

                    b.Property<bool>("AddProficiency")
                        .HasColumnType("INTEGER")
                        .HasColumnName("add_proficiency");

                    // Required text, so an empty string is needed when there is no condition text.
                    b.Property<string>("AppliesWhen")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("applies_when");

                    // Required text; the database does not restrict which rule strings it accepts.
                    b.Property<string>("CritRule")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("crit_rule");

                    // Nullable, unlike the required expression column.
                    b.Property<string>("CriticalExpression")
                        .HasColumnType("TEXT")
                        .HasColumnName("critical_expression");

                    // Nullable text with no lookup table behind it.
                    b.Property<string>("DamageType")
                        .HasColumnType("TEXT")
                        .HasColumnName("damage_type");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // Required text holding an expression. The database stores it exactly as
                    // written and does not parse or check it.
                    b.Property<string>("Expression")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("expression");

                    // Plain int with no range constraint.
                    b.Property<int>("FlatBonus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("flat_bonus");

                    // Stored as INTEGER 0 or 1.
                    b.Property<bool>("HalfOnSave")
                        .HasColumnType("INTEGER")
                        .HasColumnName("half_on_save");

                    // Required text; the database does not restrict which kind strings it accepts.
                    b.Property<string>("Kind")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("kind");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("label");

                    // The column is named order, a SQL keyword, so hand-written SQL must quote it.
                    // No unique index covers it, so two parts of one definition may share an order
                    // number.
                    b.Property<int>("Order")
                        .HasColumnType("INTEGER")
                        .HasColumnName("order");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // Plain int; no constraint keeps it at 1 or above.
                    b.Property<int>("Repeat")
                        .HasColumnType("INTEGER")
                        .HasColumnName("repeat");

                    // Required text, so an empty string is needed when no mode applies.
                    b.Property<string>("RepeatMode")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("repeat_mode");

                    // Required link with cascade, so deleting the roll definition removes all of
                    // its parts.
                    b.Property<Guid>("RollDefinitionId")
                        .HasColumnType("TEXT")
                        .HasColumnName("roll_definition_id");

                    // Nullable text with no foreign key to the ability table.
                    b.Property<string>("SaveAbility")
                        .HasColumnType("TEXT")
                        .HasColumnName("save_ability");

                    // Plain int stored per part, independent of level_stats.save_dc.
                    b.Property<int>("SaveDc")
                        .HasColumnType("INTEGER")
                        .HasColumnName("save_dc");

                    // Required text, unlike the nullable save_ability beside it.
                    b.Property<string>("SaveMode")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("save_mode");

                    // Nullable, while scale_flat_bonus and scale_repeat below are non-nullable
                    // ints. Those two default to 0 when not set on a new entity.
                    b.Property<string>("ScaleExpression")
                        .HasColumnType("TEXT")
                        .HasColumnName("scale_expression");

                    b.Property<int>("ScaleFlatBonus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("scale_flat_bonus");

                    b.Property<int>("ScaleRepeat")
                        .HasColumnType("INTEGER")
                        .HasColumnName("scale_repeat");

                    // Required text; the database does not restrict which values it accepts.
                    b.Property<string>("ScalesWith")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("scales_with");

                    // Nullable text with no link to actor_skill.
                    b.Property<string>("Skill")
                        .HasColumnType("TEXT")
                        .HasColumnName("skill");

                    // Nullable text with no foreign key to condition, so renaming or deleting a
                    // condition leaves this value unchanged.
                    b.Property<string>("TriggerConditionName")
                        .HasColumnType("TEXT")
                        .HasColumnName("trigger_condition_name");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    // Stored as INTEGER 0 or 1, like uses_spellcasting_ability_modifier below.
                    b.Property<bool>("UsesSpellAttack")
                        .HasColumnType("INTEGER")
                        .HasColumnName("uses_spell_attack");

                    b.Property<bool>("UsesSpellcastingAbilityModifier")
                        .HasColumnType("INTEGER")
                        .HasColumnName("uses_spellcasting_ability_modifier");

                    b.HasKey("Id");

                    // Non-unique index for the roll_definition foreign key, used to load a
                    // definition's parts and by the cascade delete.
                    b.HasIndex("RollDefinitionId");

                    // Maps the entity to the table roll_part.
                    b.ToTable("roll_part");
                });

            // Spell entries owned by a campaign, with text columns for casting time, components,
            // duration, range, school, classes and up_level. The description_md and summary_md
            // text columns are stored beside them.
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

                    // Stored as INTEGER 0 or 1, like ritual below.
                    b.Property<bool>("Concentration")
                        .HasColumnType("INTEGER")
                        .HasColumnName("concentration");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // Required, so an empty string stands in for no description.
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

                    // Plain int with no range constraint.
                    b.Property<int>("Level")
                        .HasColumnType("INTEGER")
                        .HasColumnName("level");

                    b.Property<Guid>("OriginNodeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("origin_node_id");

                    // The column is named range; hand-written SQL in other dialects may need to
                    // quote it.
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

                    // Labels must be unique per campaign among rows with a NULL deleted_utc.
                    // known_spell rows point here by id, not by label.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Maps the entity to the table spell.
                    b.ToTable("spell");
                });

            // Start of the relationship pass. Each block adds only foreign keys, passing null for
            // the navigation because no entity exposes one. OnDelete chooses what happens to
            // dependent rows when the principal row is deleted.
            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    // Required with cascade. Deleting an actor_type deletes its actors, and the
                    // actor cascades below then remove their abilities, conditions, skills, bank
                    // rows, counters, favored actions, characters, inventory, known spells, level
                    // stats and owned roll definitions.
                    b.HasOne("GameAccountant.Domain.ActorType", null)
                        .WithMany()
                        .HasForeignKey("ActorTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Optional with no OnDelete call, so it keeps EF Core's default for optional
                    // keys, ClientSetNull. The database does no cascade or set-null; EF Core only
                    // clears campaign_id on actors it is tracking when the campaign is deleted.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            // actor_ability depends on both an ability and an actor, and deleting either removes
            // the row.
            modelBuilder.Entity("GameAccountant.Domain.ActorAbility", b =>
                {
                    // Cascade from CampaignAbility. Deleting a campaign also reaches these rows,
                    // through campaign to ability to actor_ability.
                    b.HasOne("GameAccountant.Domain.CampaignAbility", null)
                        .WithMany()
                        .HasForeignKey("AbilityId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Cascade from actor; an actor's ability rows go with it.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // actor_condition depends on both an actor and a condition, each with cascade.
            modelBuilder.Entity("GameAccountant.Domain.ActorCondition", b =>
                {
                    // Deleting an actor removes its condition rows.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a condition removes it from every actor that holds it.
                    b.HasOne("GameAccountant.Domain.Condition", null)
                        .WithMany()
                        .HasForeignKey("ConditionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Skill rows depend only on their actor, since skill_name has no foreign key.
            modelBuilder.Entity("GameAccountant.Domain.ActorSkill", b =>
                {
                    // Required with cascade from actor.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // available_item links to its campaign with cascade and to a magic item with SetNull.
            modelBuilder.Entity("GameAccountant.Domain.AvailableItem", b =>
                {
                    // Deleting the campaign deletes its catalog entries.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Optional with SetNull: deleting the magic item keeps the catalog entry,
                    // clears magic_item_id and leaves the text columns unchanged.
                    b.HasOne("GameAccountant.Domain.MagicItem", null)
                        .WithMany()
                        .HasForeignKey("MagicItemId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            // A holding depends on both its actor and its currency.
            modelBuilder.Entity("GameAccountant.Domain.BankAsset", b =>
                {
                    // Deleting the actor deletes its holdings.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a currency deletes every holding of it, across all actors.
                    b.HasOne("GameAccountant.Domain.MonetaryItem", null)
                        .WithMany()
                        .HasForeignKey("MonetaryItemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Ledger rows cascade from both their actor and their currency. initiated_by_actor_id
            // has no relationship here and is left as it is.
            modelBuilder.Entity("GameAccountant.Domain.BankTransaction", b =>
                {
                    // Deleting the actor deletes its whole ledger.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a currency deletes every ledger row in that currency.
                    b.HasOne("GameAccountant.Domain.MonetaryItem", null)
                        .WithMany()
                        .HasForeignKey("MonetaryItemId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Optional campaign link with no OnDelete call, so it keeps the ClientSetNull default
            // and the database does not cascade a campaign delete to the calendar.
            modelBuilder.Entity("GameAccountant.Domain.Calendar", b =>
                {
                    // campaign_id is the only enforced link between calendars and campaigns, since
                    // campaign.calendar_id has no relationship.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            // Months depend on their calendar through gt_calendar_id.
            modelBuilder.Entity("GameAccountant.Domain.CalendarMonth", b =>
                {
                    // Required with cascade: deleting a calendar deletes all of its gt_month rows.
                    b.HasOne("GameAccountant.Domain.Calendar", null)
                        .WithMany()
                        .HasForeignKey("CalendarId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Weekdays depend on their calendar the same way months do.
            modelBuilder.Entity("GameAccountant.Domain.CalendarWeekday", b =>
                {
                    // Required with cascade: deleting a calendar deletes all of its gt_weekday
                    // rows.
                    b.HasOne("GameAccountant.Domain.Calendar", null)
                        .WithMany()
                        .HasForeignKey("CalendarId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Campaign abilities belong to one campaign.
            modelBuilder.Entity("GameAccountant.Domain.CampaignAbility", b =>
                {
                    // Deleting the campaign deletes its abilities and, through the actor_ability
                    // cascade, every actor's rows for them.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Optional campaign link for conditions, with no OnDelete call.
            modelBuilder.Entity("GameAccountant.Domain.Condition", b =>
                {
                    // Keeps the ClientSetNull default, so the database takes no action on
                    // conditions when their campaign is deleted.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            // Counters belong to one actor.
            modelBuilder.Entity("GameAccountant.Domain.Counter", b =>
                {
                    // Cascade from actor. Deleting a counter in turn clears
                    // inventory_item.counter_id through the SetNull declared further down.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Encounters belong to one campaign.
            modelBuilder.Entity("GameAccountant.Domain.Encounter", b =>
                {
                    // Deleting the campaign deletes its encounters, and through the cascade below,
                    // their participants.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Participants link to an optional actor with SetNull and to a required encounter with
            // cascade.
            modelBuilder.Entity("GameAccountant.Domain.EncounterActor", b =>
                {
                    // Deleting the actor keeps the participant row and sets actor_id to NULL.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.SetNull);

                    // Deleting the encounter deletes every participant in it.
                    b.HasOne("GameAccountant.Domain.Encounter", null)
                        .WithMany()
                        .HasForeignKey("EncounterId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Favored actions cascade from their actor and drop their roll definition link with
            // SetNull.
            modelBuilder.Entity("GameAccountant.Domain.FavoredAction", b =>
                {
                    // Deleting the actor deletes its favored actions.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting the roll definition keeps the favored action and clears
                    // roll_definition_id.
                    b.HasOne("GameAccountant.Domain.RollDefinition", null)
                        .WithMany()
                        .HasForeignKey("RollDefinitionId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            // One-to-one link from character to actor.
            modelBuilder.Entity("GameAccountant.Domain.GameCharacter", b =>
                {
                    // WithOne, together with the unique index on actor_id, makes the link
                    // one-to-one. HasForeignKey names the dependent type because a one-to-one link
                    // has to be told which side holds the key. Deleting the actor deletes its
                    // character.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithOne()
                        .HasForeignKey("GameAccountant.Domain.GameCharacter", "ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Inventory items cascade from their actor and drop their counter and magic item links
            // with SetNull.
            modelBuilder.Entity("GameAccountant.Domain.InventoryItem", b =>
                {
                    // Deleting the actor deletes everything it carries.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting the counter keeps the item and clears counter_id.
                    b.HasOne("GameAccountant.Domain.Counter", null)
                        .WithMany()
                        .HasForeignKey("CounterId")
                        .OnDelete(DeleteBehavior.SetNull);

                    // Deleting the magic item keeps the carried item and clears magic_item_id.
                    b.HasOne("GameAccountant.Domain.MagicItem", null)
                        .WithMany()
                        .HasForeignKey("MagicItemId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            // Known spells cascade from their actor and their spell, and drop their roll
            // definition and spellbook links with SetNull.
            modelBuilder.Entity("GameAccountant.Domain.KnownSpell", b =>
                {
                    // Deleting the actor deletes its known spells.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting the roll definition keeps the known spell and clears
                    // roll_definition_id.
                    b.HasOne("GameAccountant.Domain.RollDefinition", null)
                        .WithMany()
                        .HasForeignKey("RollDefinitionId")
                        .OnDelete(DeleteBehavior.SetNull);

                    // Deleting the spell, including through a campaign delete, removes every
                    // known_spell row for it.
                    b.HasOne("GameAccountant.Domain.Spell", null)
                        .WithMany()
                        .HasForeignKey("SpellId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // spellbook_id references InventoryItem. Deleting that item clears the column
                    // but keeps the known spell.
                    b.HasOne("GameAccountant.Domain.InventoryItem", null)
                        .WithMany()
                        .HasForeignKey("SpellbookId")
                        .OnDelete(DeleteBehavior.SetNull);
                });

            // Level stats belong to one actor.
            modelBuilder.Entity("GameAccountant.Domain.LevelStats", b =>
                {
                    // Required with cascade: deleting the actor deletes all of its level_stats
                    // rows.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Magic items belong to one campaign.
            modelBuilder.Entity("GameAccountant.Domain.MagicItem", b =>
                {
                    // Deleting the campaign deletes its magic items. Any available_item or
                    // inventory_item still pointing at them has the link cleared through SetNull.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Roll definitions link to an optional owning actor.
            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
                {
                    // Cascade without IsRequired: deleting an actor deletes the definitions it
                    // owns and, through roll_part, their parts. Rows with a NULL actor_id are
                    // untouched, and other rows that pointed at a deleted definition get
                    // roll_definition_id cleared through their SetNull.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Parts belong to one roll definition.
            modelBuilder.Entity("GameAccountant.Domain.RollPart", b =>
                {
                    // Required with cascade: deleting a roll definition deletes all of its parts.
                    b.HasOne("GameAccountant.Domain.RollDefinition", null)
                        .WithMany()
                        .HasForeignKey("RollDefinitionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Spells belong to one campaign.
            modelBuilder.Entity("GameAccountant.Domain.Spell", b =>
                {
                    // Deleting the campaign deletes its spells and, through the known_spell
                    // cascade, every actor's entries for them.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}

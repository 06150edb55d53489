/*
 * Adds a non-null integer column, hp_max_adjust, to the game_character table, and removes it again
 * on rollback. Up adds the column with a default of 0 and then writes 0 into the two seeded
 * character rows, so the stored seed values match the HasData values in the model below. Down
 * drops the column, and any values it held are lost. BuildTargetModel describes the whole entity
 * model as it stands once this migration has run: actors, actor types, campaigns, game characters
 * and level stats, with their columns, indexes, seed rows and foreign keys. Entity Framework
 * compares that model, not the live database, when it works out the next migration.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using GameAccountant.Data;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260818231112_AddHpMaxAdjust")]
    public class AddHpMaxAdjust : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so the default of 0 is what fills it in every row that
            // already exists; without a default, adding the column to a populated table could not
            // give those rows a value. New rows get whatever the entity supplies.
            migrationBuilder.AddColumn<int>(
                name: "hp_max_adjust",
                table: "game_character",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // This must run after AddColumn because it writes to the new column. It sets the first
            // seeded character, matched by primary key, to the HpMaxAdjust value in its HasData
            // entry below. If the key matches no row, nothing changes.
            migrationBuilder.UpdateData(
                table: "game_character",
                keyColumn: "id",
                keyValue: new Guid("41000000-0000-0000-0000-000000000001"),
                column: "hp_max_adjust",
                value: 0);

            // Same update for the second seeded character. Both rows already hold 0 from the
            // column default, so these two steps leave the data unchanged; they keep the stored
            // seed values in line with the model's seed data.
            migrationBuilder.UpdateData(
                table: "game_character",
                keyColumn: "id",
                keyValue: new Guid("41000000-0000-0000-0000-000000000002"),
                column: "hp_max_adjust",
                value: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored adjustment. Running Up again restores the
            // column with 0 in all rows, not the earlier values.
            migrationBuilder.DropColumn(
                name: "hp_max_adjust",
                table: "game_character");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // This product-version annotation is part of the model snapshot and does not change
            // the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.11");

            // Actor rows. Every key and foreign key is a Guid stored as TEXT, and booleans are
            // stored as INTEGER, so queries and raw SQL see those storage forms, not native Guid
            // or bool columns.
            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    // ValueGeneratedOnAdd means Entity Framework supplies a new Guid when an actor
                    // is added without one. Seed rows below set their Id explicitly, as HasData
                    // requires.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorTypeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_type_id");

                    // CampaignId is nullable, so an actor may belong to no campaign. The foreign
                    // key at the end of the model leaves it optional.
                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<int>("Damage")
                        .HasColumnType("INTEGER")
                        .HasColumnName("damage");

                    // A non-null DeletedUtc marks a soft-deleted row. The filtered unique index
                    // below ignores such rows.
                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // IsRequired makes the column NOT NULL, so a null Description cannot be saved.
                    // The seed rows supply an empty string.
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

                    // Id is the sole primary key. The foreign keys declared below refer to this
                    // column.
                    b.HasKey("Id");

                    // Indexes the foreign key to actor_type, which serves lookups by type and the
                    // cascade delete from actor_type.
                    b.HasIndex("ActorTypeId");

                    // Labels must be unique within a campaign, but only among rows whose
                    // deleted_utc is NULL. For example, once an actor is soft-deleted, a new actor
                    // in the same campaign may take its label; two live actors in that campaign
                    // with the same label are rejected.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // The null second argument sets no schema, so the table is named actor in the
                    // database's default schema.
                    b.ToTable("actor", (string?)null);

                    // Two seeded actors. They point at an actor type and a campaign seeded further
                    // down by matching Guid values, so those rows must exist for the foreign keys
                    // to hold. Their game_character rows refer back to these Ids.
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

            // Actor types, seeded below with three rows. Unlike actor and campaign, this table has
            // no unique index on Label.
            modelBuilder.Entity("GameAccountant.Domain.ActorType", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // The seed rows leave CampaignId unset, so it is null for them. No foreign key
                    // from this column is declared in the model.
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

                    // Only the primary key is indexed here. Actor refers to this key through a
                    // required foreign key that cascades on delete.
                    b.HasKey("Id");

                    // Table actor_type in the default schema.
                    b.ToTable("actor_type", (string?)null);

                    // Three seeded types. The seeded actors use the first Id, so deleting that row
                    // would cascade to them.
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

            // Campaigns. A campaign may carry its own game time, location and year offset.
            modelBuilder.Entity("GameAccountant.Domain.Campaign", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // CalendarId is nullable, and no relationship for it is declared in this
                    // model.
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

                    // GameTime is a 64-bit integer, and the seeds start it at 0L.
                    b.Property<long>("GameTime")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time");

                    // IsBaseline is a plain flag. No index or check here limits how many campaigns
                    // set it; in the seeds exactly one does.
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

                    // Campaign labels are unique among rows that are not soft-deleted. A
                    // soft-deleted campaign frees its label for reuse.
                    b.HasIndex("Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("campaign", (string?)null);

                    // Four seeded campaigns. The seeded actors belong to the second one by Guid.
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

            // Game characters. Each row extends exactly one actor with player-facing fields and
            // hit-point tweaks.
            modelBuilder.Entity("GameAccountant.Domain.GameCharacter", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // ActorId is required and unique, per the index below, so each actor has at
                    // most one game character.
                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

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

                    // HpMaxAdjust is the column this migration adds: a non-null int stored as
                    // INTEGER. It must match the Up step above in type and nullability, or the
                    // next migration will see a difference and emit an extra change.
                    b.Property<int>("HpMaxAdjust")
                        .HasColumnType("INTEGER")
                        .HasColumnName("hp_max_adjust");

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

                    // TempHp is a separate non-null int. This migration neither adds nor changes
                    // it.
                    b.Property<int>("TempHp")
                        .HasColumnType("INTEGER")
                        .HasColumnName("temp_hp");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // The unique index on ActorId makes the actor link one-to-one. A second
                    // character for the same actor is rejected by the database.
                    b.HasIndex("ActorId")
                        .IsUnique();

                    b.ToTable("game_character", (string?)null);

                    // Two seeded characters, each tied to one seeded actor through ActorId. Their
                    // HpMaxAdjust of 0 is the value the two UpdateData steps in Up write.
                    b.HasData(
                        new
                        {
                            Id = new Guid("41000000-0000-0000-0000-000000000001"),
                            ActorId = new Guid("40000000-0000-0000-0000-000000000001"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            FullName = "Boudicca",
                            HpMaxAdjust = 0,
                            Nickname = "",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            PlayerName = "Sample Player",
                            TempHp = 0,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        },
                        new
                        {
                            Id = new Guid("41000000-0000-0000-0000-000000000002"),
                            ActorId = new Guid("40000000-0000-0000-0000-000000000002"),
                            CreatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                            FullName = "Mr. Jebb",
                            HpMaxAdjust = 0,
                            Nickname = "",
                            OriginNodeId = new Guid("00000000-0000-0000-0000-000000000000"),
                            PlayerName = "Sample Player",
                            TempHp = 0,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            // Level stats. An actor can have many rows, each carrying combat and perception
            // numbers for one ordinal position.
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

                    // GameTime is a nullable long here, unlike the non-null GameTime on campaign.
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

                    // Ordinal orders an actor's rows. The unique index below allows each ordinal
                    // only once per actor.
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

                    // Composite unique index: for example, an actor may have rows with ordinals 1
                    // and 2, but inserting a second row with ordinal 1 for that same actor fails.
                    b.HasIndex("ActorId", "Ordinal")
                        .IsUnique();

                    // Table level_stats in the default schema. It has no seed rows.
                    b.ToTable("level_stats", (string?)null);
                });

            // Relationships are declared after all entities, in a second block per entity type.
            // The null navigation arguments mean the entity classes expose only the foreign key
            // properties, not navigation properties.
            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    // Required link to actor_type with cascade: deleting an actor type deletes its
                    // actors, and through the rules below their game characters and level stats
                    // too.
                    b.HasOne("GameAccountant.Domain.ActorType", null)
                        .WithMany()
                        .HasForeignKey("ActorTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Optional link to campaign. No delete behaviour is set here, so campaign
                    // deletes do not cascade to actors through this declaration.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            // One-to-one link from game_character to actor, with the foreign key on the character
            // side.
            modelBuilder.Entity("GameAccountant.Domain.GameCharacter", b =>
                {
                    // WithOne plus the unique ActorId index enforce one character per actor.
                    // Cascade means deleting an actor removes its character.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithOne()
                        .HasForeignKey("GameAccountant.Domain.GameCharacter", "ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Level stats hang off actors in a one-to-many link.
            modelBuilder.Entity("GameAccountant.Domain.LevelStats", b =>
                {
                    // Required foreign key with cascade: deleting an actor deletes all its
                    // level_stats rows.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}

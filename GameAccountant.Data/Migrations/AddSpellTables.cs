/*
 * Adds a spell catalogue and a per-actor list of known spells to the schema. Up creates the spell
 * table, then known_spell, whose foreign keys point at spell, actor and roll_definition, and then
 * builds the indexes. Down drops the two tables in the reverse order. BuildTargetModel records the
 * whole entity model as it stands after this step: first properties, keys, indexes, table names
 * and seed rows for each entity, then a second pass over the same entity names that adds the
 * relationships. Many tables have a nullable deleted_utc column, and several unique indexes count
 * only rows where it is null.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260819000406_AddSpellTables")]
    public class AddSpellTables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The spell table is created before known_spell because known_spell's spell_id foreign
            // key names this table as its principal. Only deleted_utc is nullable here, so every
            // insert must supply each text column, though an empty string satisfies NOT NULL.
            // GUIDs and timestamps are stored as TEXT and booleans as INTEGER, the same column
            // types the Spell entity declares in BuildTargetModel. The @range entry is only C#
            // identifier syntax: the anonymous property, and so the column, is named range, which
            // the Range property maps to.
            migrationBuilder.CreateTable(
                name: "spell",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    casting_time = table.Column<string>(type: "TEXT", nullable: false),
                    classes = table.Column<string>(type: "TEXT", nullable: false),
                    components = table.Column<string>(type: "TEXT", nullable: false),
                    concentration = table.Column<bool>(type: "INTEGER", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description_md = table.Column<string>(type: "TEXT", nullable: false),
                    duration = table.Column<string>(type: "TEXT", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    level = table.Column<int>(type: "INTEGER", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    @range = table.Column<string>(type: "TEXT", nullable: false),
                    ritual = table.Column<bool>(type: "INTEGER", nullable: false),
                    school = table.Column<string>(type: "TEXT", nullable: false),
                    summary_md = table.Column<string>(type: "TEXT", nullable: false),
                    up_level = table.Column<string>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    url = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the Guid id column. The model marks Id as ValueGeneratedOnAdd, so
                    // EF supplies the value when a Spell is added rather than the database
                    // assigning one.
                    table.PrimaryKey("PK_spell", x => x.id);
                    // Cascade means a hard DELETE of a campaign row also removes its spells, and
                    // through known_spell's cascade on spell_id, every known_spell row that points
                    // at those spells. Setting deleted_utc on a campaign is an UPDATE and cascades
                    // nothing.
                    table.ForeignKey(
                        name: "FK_spell_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // known_spell links an actor to a spell and holds per-link state such as prepared and
            // ranking. Apart from deleted_utc, roll_definition_id is the only nullable column, so
            // each row must name both an actor and a spell but need not have a roll definition.
            migrationBuilder.CreateTable(
                name: "known_spell",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    prepared = table.Column<bool>(type: "INTEGER", nullable: false),
                    ranking = table.Column<int>(type: "INTEGER", nullable: false),
                    roll_definition_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    spell_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Each link row has its own Guid id. The actor and spell pair is not the
                    // primary key; its uniqueness for live rows comes from the filtered index
                    // created below.
                    table.PrimaryKey("PK_known_spell", x => x.id);
                    // Deleting an actor deletes all of that actor's known_spell rows. This matches
                    // the Cascade set on the KnownSpell to Actor relationship in BuildTargetModel.
                    table.ForeignKey(
                        name: "FK_known_spell_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    // SetNull keeps the known_spell row when its roll_definition is deleted and
                    // clears roll_definition_id instead. This is why that column must stay
                    // nullable: a NOT NULL column could not take this action.
                    table.ForeignKey(
                        name: "FK_known_spell_roll_definition_roll_definition_id",
                        column: x => x.roll_definition_id,
                        principalTable: "roll_definition",
                        principalColumn: "id",
                        onDelete: ReferentialAction.SetNull);
                    // Deleting a spell deletes every known_spell row for it, so a link is never
                    // left pointing at a missing spell. Together with the campaign cascade above,
                    // deleting a campaign removes its spells and their links in one statement.
                    table.ForeignKey(
                        name: "FK_known_spell_spell_spell_id",
                        column: x => x.spell_id,
                        principalTable: "spell",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This allows at most one live link per actor and spell. Example: actor A already has
            // spell S with deleted_utc null, so inserting a second live A/S row fails. If the
            // first row has deleted_utc set, the new row is accepted, because the filter leaves
            // the deleted row out of the index. The escaped quotes make "deleted_utc" a quoted
            // identifier in the SQL filter.
            migrationBuilder.CreateIndex(
                name: "IX_known_spell_actor_id_spell_id",
                table: "known_spell",
                columns: new[] { "actor_id", "spell_id" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // This index supports lookups by roll_definition_id, including the rows the database
            // must find and clear when a roll_definition is deleted under the SetNull rule.
            migrationBuilder.CreateIndex(
                name: "IX_known_spell_roll_definition_id",
                table: "known_spell",
                column: "roll_definition_id");

            // spell_id gets its own index because the composite index leads with actor_id and
            // cannot serve a lookup by spell alone. Lookups by actor_id alone can use that
            // composite's leading column, so no separate actor_id index is created.
            migrationBuilder.CreateIndex(
                name: "IX_known_spell_spell_id",
                table: "known_spell",
                column: "spell_id");

            // Spell labels are unique per campaign among rows whose deleted_utc is null. Example:
            // two live spells with the same label in one campaign fail. The same label in two
            // different campaigns is accepted, and so is a label reused after the earlier spell
            // was marked deleted.
            migrationBuilder.CreateIndex(
                name: "IX_spell_campaign_id_label",
                table: "spell",
                columns: new[] { "campaign_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // known_spell is dropped first because its foreign key references spell; dropping
            // spell first would leave that constraint pointing at a removed table. Dropping a
            // table also removes its indexes, so Down needs no DropIndex calls.
            migrationBuilder.DropTable(
                name: "known_spell");

            // Down removes only what Up added. The campaign, actor and roll_definition tables that
            // the new foreign keys referenced are left as they were.
            migrationBuilder.DropTable(
                name: "spell");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records, as a model annotation, the version of the EF Core tooling that produced
            // this snapshot. It adds no column, key or index to the schema.
            modelBuilder.HasAnnotation("ProductVersion", "10.0.11");

            // Entities in this snapshot are named by string rather than by CLR type, so the
            // snapshot keeps describing the schema as it was at this step even if the domain
            // classes change later. Up creates no actor rows; the seed data below is part of the
            // recorded model state.
            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    // Each entity's Guid key is marked ValueGeneratedOnAdd and stored as TEXT. EF
                    // fills the key on the client when an entity is added, so inserts never depend
                    // on the database generating an id.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorTypeId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_type_id");

                    // CampaignId is a nullable Guid, so an actor can exist without a campaign. Its
                    // relationship, configured at the end of BuildTargetModel, has no OnDelete, so
                    // no database cascade from campaign to actor is recorded for it.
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

                    // IsRequired makes description NOT NULL. This is why the seed rows below set
                    // Description to an empty string instead of leaving it out.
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

                    // This plain index on ActorTypeId backs the required foreign key to
                    // actor_type. That key cascades, so deleting an actor type must find its
                    // actors through this index.
                    b.HasIndex("ActorTypeId");

                    // Labels are unique per campaign only among actors whose deleted_utc is null.
                    // Example: two live actors with the same label in the same campaign are
                    // rejected, while a label freed by marking the earlier actor deleted can be
                    // reused.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    // Passing a null schema keeps the table in the database's default schema. The
                    // table is named actor, not after the CLR class.
                    b.ToTable("actor", (string)null);

                    // Two seed actors, both with actor type d0000000-...-0001 (seeded under
                    // ActorType) and campaign c0000000-...-0002 (seeded under Campaign). Their
                    // keys are fixed so that seed rows can be matched across migrations, and the
                    // game_character seeds point back at these same two ids. CreatedUtc and
                    // UpdatedUtc hold default(DateTime) with Kind Unspecified.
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

            // Each actor_ability row holds one ability score for one actor. AbilityId refers to
            // the CampaignAbility entity, whose table is named ability. No seed rows are recorded.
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

                    // SaveProficient and Score are independent per-row values; the model places no
                    // constraint linking them or bounding Score.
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

                    // AbilityId gets its own index because the composite unique index leads with
                    // ActorId and cannot serve a lookup by ability alone.
                    b.HasIndex("AbilityId");

                    // This unique index has no deleted_utc filter, so a row marked deleted still
                    // occupies its actor and ability pair. Example: if actor A's row for ability X
                    // has deleted_utc set, inserting a new A/X row fails. The old row would have
                    // to be reused or hard-deleted first.
                    b.HasIndex("ActorId", "AbilityId")
                        .IsUnique();

                    b.ToTable("actor_ability", (string)null);
                });

            // Each actor_condition row attaches one Condition to one actor. Both foreign keys
            // cascade, so deleting either the actor or the condition removes the row.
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

                    // This is unfiltered, like actor_ability's index, so at most one row per actor
                    // and condition pair can exist, counting rows marked deleted. The ConditionId
                    // index above serves lookups by condition alone.
                    b.HasIndex("ActorId", "ConditionId")
                        .IsUnique();

                    b.ToTable("actor_condition", (string)null);
                });

            // actor_skill stores skills by name in SkillName, not by a foreign key. The database
            // therefore does not check that the name matches any other table.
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

                    // HasExpertise and IsProficient are stored as two separate INTEGER flags. The
                    // model does not stop a row from having expertise without proficiency.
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

                    // One row per actor and skill name, with no deleted_utc filter, so a deleted
                    // row still blocks a new one with the same name. Its leading ActorId column
                    // also serves lookups by actor, so there is no separate ActorId index.
                    b.HasIndex("ActorId", "SkillName")
                        .IsUnique();

                    b.ToTable("actor_skill", (string)null);
                });

            // ActorType has a nullable CampaignId but no relationship is configured for it in the
            // second pass. No foreign key or index is recorded for that column, so the database
            // does not check the value.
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

                    // Actor's ActorTypeId foreign key points at this key and cascades. Removing an
                    // actor type row therefore removes every actor of that type and, through the
                    // actor cascades, all of their dependent rows.
                    b.HasKey("Id");

                    b.ToTable("actor_type", (string)null);

                    // Three seed actor types, none with a CampaignId. The two seed actors both use
                    // d0000000-...-0001, so deleting that row would cascade to both of them.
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

            // Calendar maps to the table gt_calendar. Its month and weekday rows are separate
            // entities that refer back to it through a column named gt_calendar_id.
            modelBuilder.Entity("GameAccountant.Domain.Calendar", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // CampaignId is optional. Its relationship to Campaign, configured below, has
                    // no OnDelete, so no database cascade is recorded from campaign to calendar.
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

                    // EpochWeekday is stored as a plain int. The seed calendar sets it to 1, and
                    // the seeded weekday rows use DayNum values 1 through 7, so the value falls
                    // within that numbering.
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

                    // NumHours and NumMinutes are plain ints with no range check in the model; the
                    // seed calendar uses 24 and 60.
                    b.Property<int>("NumHours")
                        .HasColumnType("INTEGER")
                        .HasColumnName("num_hours");

                    b.Property<int>("NumMinutes")
                        .HasColumnType("INTEGER")
                        .HasColumnName("num_minutes");

                    // The seed calendar sets NumMonths to 12, which equals the number of its
                    // seeded month rows whose IsHoliday is false. Counting the holiday rows, there
                    // are 17 month rows in all.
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

                    // WeekLength is 7 on the seed calendar, the same as the number of weekday rows
                    // seeded for it.
                    b.Property<int>("WeekLength")
                        .HasColumnType("INTEGER")
                        .HasColumnName("week_length");

                    b.HasKey("Id");

                    // At most one live calendar per campaign, because the unique index on
                    // CampaignId counts only rows whose deleted_utc is null. A calendar marked
                    // deleted does not block a new one for the same campaign.
                    b.HasIndex("CampaignId")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("gt_calendar", (string)null);

                    // The single seed calendar belongs to campaign c0000000-...-0002, and that
                    // campaign's seed row sets CalendarId back to this calendar's id. The two
                    // tables therefore point at each other for this campaign.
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

            // Each gt_month row covers a range of days in the year, from StartDay to EndDay. The
            // seeds treat both ends as inclusive: Frostwane ends at 30 and Thawtide starts at 31.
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

                    // The property CalendarId maps to the column gt_calendar_id. Queries written
                    // against the table must use the column name, not the property name.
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

                    // IsHoliday marks a row as a holiday. In the seed data every holiday row spans
                    // a single day, with StartDay equal to EndDay.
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

                    // StartingWeekday is a nullable int. None of the seed rows sets it, so it is
                    // null for all of them.
                    b.Property<int?>("StartingWeekday")
                        .HasColumnType("INTEGER")
                        .HasColumnName("starting_weekday");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // MonthNum is unique within a calendar, with no deleted_utc filter, so a month
                    // row marked deleted still holds its number. Its leading CalendarId column
                    // serves lookups by calendar.
                    b.HasIndex("CalendarId", "MonthNum")
                        .IsUnique();

                    b.ToTable("gt_month", (string)null);

                    // The 17 rows tile the year without gaps, with each StartDay one more than the
                    // previous EndDay. The twelve non-holiday rows span 30 days each, for 360
                    // days, and the five one-day holiday rows sit at days 61, 122, 183, 244 and
                    // 305, adding 5. That gives 365 days, ending with Deepnight at 336 to 365.
                    // MonthNum runs 1 to 17 in day order, holidays included.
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

            // Each gt_weekday row names one day of the week for a calendar, numbered by DayNum.
            // Rows cascade away with their calendar.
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

                    // As with months, the CalendarId property is stored in the column
                    // gt_calendar_id.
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

                    // Day numbers are unique within a calendar, and rows marked deleted still
                    // count, because the index has no filter.
                    b.HasIndex("CalendarId", "DayNum")
                        .IsUnique();

                    b.ToTable("gt_weekday", (string)null);

                    // Seven rows with DayNum 1 through 7 for the seed calendar. This matches its
                    // WeekLength of 7, and DayNum 1 equals its EpochWeekday value of 1.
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

            // Campaign is the principal for spells, abilities and conditions, and optionally for
            // actors and calendars. Its seed ids are the values the other seed rows point at.
            modelBuilder.Entity("GameAccountant.Domain.Campaign", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // CalendarId is nullable, and no relationship is configured for it in the
                    // second pass. It is a plain column with no foreign key, so the database does
                    // not keep it in step with gt_calendar's own CampaignId.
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

                    // GameTime is a 64-bit integer. Seed campaigns start it at 0.
                    b.Property<long>("GameTime")
                        .HasColumnType("INTEGER")
                        .HasColumnName("game_time");

                    // IsBaseline is a plain flag. Among the seeds only c0000000-...-0001 sets it
                    // to true, and nothing in the model limits how many campaigns may set it.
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

                    // Campaign labels are unique across the whole table, not per scope, among rows
                    // whose deleted_utc is null. A label can be reused only after the earlier
                    // campaign is marked deleted.
                    b.HasIndex("Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("campaign", (string)null);

                    // Four seed campaigns. The first is the only one with IsBaseline true, and the
                    // second is the only one with a CalendarId, which links it to the seed
                    // calendar. The seed actors and the seed calendar belong to the second.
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

            // CampaignAbility is stored in the table named ability, and actor_ability's ability_id
            // refers to it. Abilities are owned by one campaign, and that campaign is required.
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

                    // Ordinal is a plain int with no unique index, so two abilities in a campaign
                    // can share an ordinal.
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

                    // Ability labels are unique within a campaign among rows whose deleted_utc is
                    // null. The index's leading CampaignId column also backs the cascading
                    // campaign foreign key.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("ability", (string)null);
                });

            // Condition has an optional campaign. actor_condition rows refer to it, and they
            // cascade when a condition is deleted.
            modelBuilder.Entity("GameAccountant.Domain.Condition", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid?>("CampaignId")
                        .HasColumnType("TEXT")
                        .HasColumnName("campaign_id");

                    // Category is a required free-text string; the model does not restrict it to a
                    // fixed set of values.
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

                    // Unique per campaign and label among rows whose deleted_utc is null. The
                    // model leaves how rows with a null CampaignId are compared to the database
                    // provider.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("condition", (string)null);
                });

            // Counter holds a labelled pair of 64-bit values per actor. Counters cascade away with
            // their actor.
            modelBuilder.Entity("GameAccountant.Domain.Counter", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    b.Property<Guid>("ActorId")
                        .HasColumnType("TEXT")
                        .HasColumnName("actor_id");

                    // CounterMaxValue and CounterValue are independent columns. The model has no
                    // constraint keeping the value at or below the maximum.
                    b.Property<long>("CounterMaxValue")
                        .HasColumnType("INTEGER")
                        .HasColumnName("counter_max_value");

                    b.Property<long>("CounterValue")
                        .HasColumnType("INTEGER")
                        .HasColumnName("counter_value");

                    b.Property<DateTime>("CreatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("created_utc");

                    b.Property<DateTime?>("DeletedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("deleted_utc");

                    // DisplayTab and ShortLabel are required strings, so inserts must supply at
                    // least an empty string.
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

                    b.Property<string>("ShortLabel")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("short_label");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // A counter label is unique per actor among rows whose deleted_utc is null.
                    // The index's leading ActorId column also serves the cascade from actor.
                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("counter", (string)null);
                });

            // FavoredAction is a per-actor entry that may point at a roll definition. Other items
            // are named by text rather than by key.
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

                    // ConditionName and CounterLabel are nullable strings, not foreign keys.
                    // Renaming or deleting a condition or counter does not change these values in
                    // the database.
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

                    // RollDefinitionId is nullable and uses SetNull below. Deleting the roll
                    // definition keeps the favored action and clears this column.
                    b.Property<Guid?>("RollDefinitionId")
                        .HasColumnType("TEXT")
                        .HasColumnName("roll_definition_id");

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // This index backs the SetNull foreign key, so the rows to clear when a roll
                    // definition is deleted can be found without a full scan.
                    b.HasIndex("RollDefinitionId");

                    // Labels are unique per actor among live rows, with the same soft-delete
                    // filter as the other per-actor label indexes.
                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("favored_action", (string)null);
                });

            // GameCharacter holds one row of extra character data per actor. The one-to-one link
            // is set up in the second pass.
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

                    // DateRetired is nullable; both seed characters leave it unset.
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

                    // SpellcastingAbility is a required string, stored as text rather than as a
                    // key to the ability table. The seeds set it to an empty string.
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

                    // Unique on ActorId with no deleted_utc filter, so an actor can have only one
                    // game_character row ever, including rows marked deleted. This is what backs
                    // the one-to-one relationship.
                    b.HasIndex("ActorId")
                        .IsUnique();

                    b.ToTable("game_character", (string)null);

                    // Two seed characters, one for each seed actor id, both at Level 1 with zeroed
                    // adjustments. Deleting either seed actor would cascade to its character row.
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
                            PlayerName = "Robin",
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
                            PlayerName = "Robin",
                            ProficiencyBonusOverride = 0,
                            SpellcastingAbility = "",
                            TempHp = 0,
                            UpdatedUtc = new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
                        });
                });

            // This entity matches the known_spell table that Up creates, with each property mapped
            // to its snake_case column. EF compares this snapshot with the current model when it
            // generates the next migration.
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

                    b.Property<DateTime>("UpdatedUtc")
                        .HasColumnType("TEXT")
                        .HasColumnName("updated_utc");

                    b.HasKey("Id");

                    // These three index declarations match the CreateIndex calls in Up for
                    // known_spell, including the unique filter. That agreement keeps the schema
                    // and the snapshot consistent with each other.
                    b.HasIndex("RollDefinitionId");

                    b.HasIndex("SpellId");

                    b.HasIndex("ActorId", "SpellId")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("known_spell", (string)null);
                });

            // LevelStats stores computed-looking figures as plain columns, one row per actor and
            // ordinal. Nothing in the model derives them from other tables.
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

                    // GameTime is a nullable 64-bit integer here, while on Campaign it is
                    // required.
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

                    // Unique per actor and ordinal with no deleted_utc filter, so a row marked
                    // deleted still holds its ordinal.
                    b.HasIndex("ActorId", "Ordinal")
                        .IsUnique();

                    b.ToTable("level_stats", (string)null);
                });

            // RollDefinition has no CreatedUtc property, unlike most entities in this snapshot; it
            // carries only UpdatedUtc and DeletedUtc timestamps.
            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // ActorId is nullable. When set, deleting the actor cascades to this
                    // definition and on to its roll parts. Definitions with a null ActorId are not
                    // touched by actor deletes.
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

                    // The Group property maps to a column named group. EF quotes identifiers when
                    // it generates SQL for this table.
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

                    // Labels are unique per actor among rows whose deleted_utc is null. The model
                    // leaves how rows with a null ActorId are compared to the database provider.
                    b.HasIndex("ActorId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("roll_definition", (string)null);
                });

            // Each roll_part row is one component of a roll definition, held in flags, ints and
            // expression strings. Like RollDefinition it has no CreatedUtc.
            modelBuilder.Entity("GameAccountant.Domain.RollPart", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("id");

                    // Ability, CriticalExpression, DamageType, SaveAbility, ScaleExpression, Skill
                    // and TriggerConditionName are the nullable strings here. AppliesWhen,
                    // CritRule, Expression, Kind, Label, RepeatMode, SaveMode and ScalesWith are
                    // required, so those must be at least empty.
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

                    // Order maps to a column named order. It has no unique index, so two parts of
                    // one definition may share an order value.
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

                    // ScaleFlatBonus and ScaleRepeat are required ints alongside the nullable
                    // ScaleExpression. A row therefore always stores some scale numbers even when
                    // it has no scale expression.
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

                    // The only index is on RollDefinitionId. It supports loading a definition's
                    // parts and the cascade delete from roll_definition, and it enforces no
                    // uniqueness.
                    b.HasIndex("RollDefinitionId");

                    b.ToTable("roll_part", (string)null);
                });

            // This entity matches the spell table created in Up. The two must stay in step, or the
            // next generated migration will try to alter the table.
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

                    // Range maps to the column range, the same column Up declares with the @range
                    // identifier.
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

                    // This matches the filtered unique index IX_spell_campaign_id_label from Up.
                    // Its leading CampaignId column also backs the cascading campaign foreign key.
                    b.HasIndex("CampaignId", "Label")
                        .IsUnique()
                        .HasFilter("\"deleted_utc\" IS NULL");

                    b.ToTable("spell", (string)null);
                });

            // The second pass adds relationships to entities already configured above. Each HasOne
            // has a null navigation name, so the relationship exists only through the foreign key
            // property.
            modelBuilder.Entity("GameAccountant.Domain.Actor", b =>
                {
                    // A required cascade. Deleting an actor type deletes its actors, and every
                    // actor-dependent relationship below also cascades: ability, condition, skill,
                    // counter, favored action, game character, known spell, level stats and roll
                    // definition rows all go. Roll definitions then cascade to their roll parts.
                    b.HasOne("GameAccountant.Domain.ActorType", null)
                        .WithMany()
                        .HasForeignKey("ActorTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // This relationship is optional and has no OnDelete, so EF's default for
                    // optional relationships applies instead of a database cascade.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            modelBuilder.Entity("GameAccountant.Domain.ActorAbility", b =>
                {
                    // Deleting a campaign ability cascades to every actor_ability row that uses
                    // it. Because abilities cascade from their campaign, deleting a campaign also
                    // clears those actor scores.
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
                    // The actor_condition row cascades away with either the actor or the
                    // condition, so neither delete leaves it orphaned.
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

            modelBuilder.Entity("GameAccountant.Domain.Calendar", b =>
                {
                    // Optional with no OnDelete. This is the only foreign key linking calendars to
                    // campaigns, since Campaign.CalendarId has no relationship configured.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId");
                });

            modelBuilder.Entity("GameAccountant.Domain.CalendarMonth", b =>
                {
                    // Months cascade with their calendar, and weekdays do the same below. A
                    // hard-deleted calendar therefore takes its whole structure with it.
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
                    // A required cascade, so a campaign's abilities cannot outlive the campaign
                    // row.
                    b.HasOne("GameAccountant.Domain.Campaign", null)
                        .WithMany()
                        .HasForeignKey("CampaignId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.Condition", b =>
                {
                    // Optional with no OnDelete, so conditions with a null CampaignId are allowed
                    // and have no database cascade from campaign.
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
                });

            modelBuilder.Entity("GameAccountant.Domain.FavoredAction", b =>
                {
                    // Favored actions cascade with their actor, while the roll definition link
                    // below is cleared rather than deleted.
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
                    // WithOne together with the unique ActorId index makes this one-to-one.
                    // HasForeignKey names GameCharacter as the dependent type because a one-to-one
                    // relationship does not show which side holds the key.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithOne()
                        .HasForeignKey("GameAccountant.Domain.GameCharacter", "ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.KnownSpell", b =>
                {
                    // These three relationships match the foreign keys that Up creates for
                    // known_spell: cascade from actor, SetNull from roll_definition, and cascade
                    // from spell.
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
                });

            modelBuilder.Entity("GameAccountant.Domain.LevelStats", b =>
                {
                    // Level stats rows cascade with their actor.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.RollDefinition", b =>
                {
                    // Not marked IsRequired, matching the nullable ActorId, but the cascade still
                    // applies to definitions that have an actor.
                    b.HasOne("GameAccountant.Domain.Actor", null)
                        .WithMany()
                        .HasForeignKey("ActorId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("GameAccountant.Domain.RollPart", b =>
                {
                    // Roll parts require a definition and are deleted with it, so a part never
                    // outlives its roll definition.
                    b.HasOne("GameAccountant.Domain.RollDefinition", null)
                        .WithMany()
                        .HasForeignKey("RollDefinitionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("GameAccountant.Domain.Spell", b =>
                {
                    // This matches FK_spell_campaign_campaign_id in Up: a required campaign with
                    // cascade delete.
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

/*
 * Creates three tables for monster data: two lookup tables, alignment and creature_type, and a
 * monster table that references both and also the campaign table. Up builds the two lookups first
 * because monster's foreign keys point at them. It then seeds fixed rows into both lookups and
 * adds indexes, including unique label indexes that ignore soft-deleted rows. Down drops monster
 * before the two tables it depends on. The campaign table is only referenced here and never
 * created or dropped, so it must already exist when Up runs.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260819012553_AddMonsterTables")]
    public partial class AddMonsterTables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Lookup table with a nullable campaign_id, so a row can belong to one campaign or to
            // none, as the seeded rows below do. Guid and DateTime columns are declared with store
            // type TEXT, so keys and timestamps are held in the database as text.
            migrationBuilder.CreateTable(
                name: "alignment",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description = table.Column<string>(type: "TEXT", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The Guid id is the only key; label uniqueness is enforced separately by the
                    // filtered index created further down.
                    table.PrimaryKey("PK_alignment", x => x.id);
                    // No onDelete is passed, so the migration default NoAction applies: deleting a
                    // campaign does not clear or remove its alignment rows.
                    table.ForeignKey(
                        name: "FK_alignment_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id");
                });

            // Same column layout as alignment, so both lookups are seeded, indexed and
            // soft-deleted through deleted_utc in the same way.
            migrationBuilder.CreateTable(
                name: "creature_type",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description = table.Column<string>(type: "TEXT", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_creature_type", x => x.id);
                    // Uses the default NoAction like the alignment link, so a campaign delete
                    // leaves these rows untouched.
                    table.ForeignKey(
                        name: "FK_creature_type_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id");
                });

            // Must come after alignment and creature_type, because its foreign keys name those
            // tables and they have to exist first. creature_type_id is required while alignment_id
            // is optional, which matches the delete rules chosen below. challenge_rating is TEXT
            // rather than INTEGER, so SQL ordering on it is textual: "10" sorts before "2".
            migrationBuilder.CreateTable(
                name: "monster",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ac = table.Column<int>(type: "INTEGER", nullable: false),
                    alignment_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    challenge_rating = table.Column<string>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    creature_type_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description_md = table.Column<string>(type: "TEXT", nullable: false),
                    hp_max = table.Column<int>(type: "INTEGER", nullable: false),
                    initiative_bonus = table.Column<int>(type: "INTEGER", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    size = table.Column<int>(type: "INTEGER", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The numeric stats ac, hp_max, initiative_bonus and size are required
                    // integers with no check constraints, so the database enforces no range on
                    // them.
                    table.PrimaryKey("PK_monster", x => x.id);
                    // SetNull: deleting an alignment row clears alignment_id on its monsters
                    // instead of removing them. This works only because alignment_id is nullable;
                    // a required column could not hold the null this rule writes.
                    table.ForeignKey(
                        name: "FK_monster_alignment_alignment_id",
                        column: x => x.alignment_id,
                        principalTable: "alignment",
                        principalColumn: "id",
                        onDelete: ReferentialAction.SetNull);
                    // The campaign link again uses the default NoAction, so deleting a campaign
                    // does not remove or clear its monsters.
                    table.ForeignKey(
                        name: "FK_monster_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id");
                    // Cascade: a hard delete of a creature_type row also deletes every monster
                    // that points at it. Setting deleted_utc on a type is an ordinary update, so
                    // it does not trigger this cascade, and its monsters stay.
                    table.ForeignKey(
                        name: "FK_monster_creature_type_creature_type_id",
                        column: x => x.creature_type_id,
                        principalTable: "creature_type",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Seeds ten alignment rows with fixed ids and a null campaign_id, so every database
            // that applies this migration gets the same keys and monsters can reference them by
            // id. created_utc and updated_utc are set to year 1 (DateTime.MinValue). deleted_utc
            // is null, so these rows count as live in the filtered label index.
            migrationBuilder.InsertData(
                table: "alignment",
                columns: new[] { "id", "campaign_id", "created_utc", "deleted_utc", "description", "label", "origin_node_id", "updated_utc" },
                values: new object[,]
                {
                    { new Guid("b6000000-0000-0000-0000-000000000001"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Lawful Good", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b6000000-0000-0000-0000-000000000002"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Neutral Good", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b6000000-0000-0000-0000-000000000003"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Chaotic Good", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b6000000-0000-0000-0000-000000000004"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Lawful Neutral", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b6000000-0000-0000-0000-000000000005"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Neutral", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b6000000-0000-0000-0000-000000000006"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Chaotic Neutral", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b6000000-0000-0000-0000-000000000007"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Lawful Evil", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b6000000-0000-0000-0000-000000000008"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Neutral Evil", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b6000000-0000-0000-0000-000000000009"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Chaotic Evil", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b6000000-0000-0000-0000-00000000000a"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Unaligned", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) }
                });

            // Seeds fourteen creature types the same way as the alignments: fixed ids, no
            // campaign, year-1 timestamps and deleted_utc null. Because creature_type_id on
            // monster is required, a monster needs an existing creature_type row such as one of
            // these to point at.
            migrationBuilder.InsertData(
                table: "creature_type",
                columns: new[] { "id", "campaign_id", "created_utc", "deleted_utc", "description", "label", "origin_node_id", "updated_utc" },
                values: new object[,]
                {
                    { new Guid("b5000000-0000-0000-0000-000000000001"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Aberration", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-000000000002"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Beast", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-000000000003"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Celestial", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-000000000004"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Construct", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-000000000005"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Dragon", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-000000000006"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Elemental", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-000000000007"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Fey", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-000000000008"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Fiend", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-000000000009"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Giant", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-00000000000a"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Humanoid", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-00000000000b"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Monstrosity", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-00000000000c"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Ooze", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-00000000000d"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Plant", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b5000000-0000-0000-0000-00000000000e"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Undead", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) }
                });

            // Unique per campaign and label, but the filter limits it to rows whose deleted_utc is
            // NULL. For example, once a Neutral alignment in a campaign has deleted_utc set, a new
            // live Neutral row can be added to that campaign, while a second live one would be
            // rejected. Building the index checks rows already present, so the seeded labels
            // above, all distinct, must satisfy it.
            migrationBuilder.CreateIndex(
                name: "IX_alignment_campaign_id_label",
                table: "alignment",
                columns: new[] { "campaign_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // Applies the same soft-delete-aware uniqueness to creature types, and it is checked
            // against the fourteen seeded rows when it is built.
            migrationBuilder.CreateIndex(
                name: "IX_creature_type_campaign_id_label",
                table: "creature_type",
                columns: new[] { "campaign_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // Non-unique index on the foreign key, so finding the monsters of an alignment does
            // not need a table scan. This includes the SetNull update that runs when an alignment
            // is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_monster_alignment_id",
                table: "monster",
                column: "alignment_id");

            // Monster labels follow the same rule: unique among live monsters within a campaign,
            // while soft-deleted monsters keep their label without blocking its reuse. Because
            // campaign_id is the leading column, this index also serves lookups by campaign.
            migrationBuilder.CreateIndex(
                name: "IX_monster_campaign_id_label",
                table: "monster",
                columns: new[] { "campaign_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // Supports finding the monsters of a creature type, which the cascade delete above has
            // to do when a type is removed.
            migrationBuilder.CreateIndex(
                name: "IX_monster_creature_type_id",
                table: "monster",
                column: "creature_type_id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropped first because it holds the foreign keys to alignment and creature_type, and
            // dropping a referenced table while monster still points at it can fail. Dropping a
            // table also removes its indexes and rows, so no separate index drops or DeleteData
            // calls are needed.
            migrationBuilder.DropTable(
                name: "monster");

            // Removing the table also discards the ten seeded alignments and any added later.
            migrationBuilder.DropTable(
                name: "alignment");

            // The order of these last two drops does not matter because neither table references
            // the other. The campaign table is left in place.
            migrationBuilder.DropTable(
                name: "creature_type");
        }
    }
}

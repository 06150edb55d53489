/*
 * Up builds the starting SQLite schema and Down removes it. Up creates the five tables with
 * principals before dependents, so every foreign key names a table that already exists. It then
 * inserts seed rows in the same order, so each seeded reference points at a row already present,
 * and adds indexes last, so the seeded rows must already satisfy every unique index. Guid and
 * DateTime values are stored as TEXT, and bool, int and long as INTEGER. Down drops the tables in
 * the opposite direction, dependents first.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <summary>
    /// The first schema: actor types, campaigns, actors, characters and level stats, as the
    /// AddHpMaxAdjust model has them less hp_max_adjust, which that migration adds.
    /// </summary>
    [DbContext(typeof(GameDb))]
    [Migration("20260818224000_InitialCreate")]
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This migration has no target model, so its data operations name their column types.
            migrationBuilder.CreateTable(
                name: "actor_type",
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
                    // Actor types get no foreign key here: campaign_id is only a nullable column,
                    // so a type row can name a campaign that does not exist, and deleting a
                    // campaign leaves its types untouched.
                    table.PrimaryKey("PK_actor_type", x => x.id);
                });

            // Campaign is created before actor because actor references it; calendar_id is a
            // nullable column with no foreign key, game_time is a 64-bit INTEGER and year_offset a
            // 32-bit one.
            migrationBuilder.CreateTable(
                name: "campaign",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    calendar_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description = table.Column<string>(type: "TEXT", nullable: false),
                    game_location = table.Column<string>(type: "TEXT", nullable: false),
                    game_time = table.Column<long>(type: "INTEGER", nullable: false),
                    is_baseline = table.Column<bool>(type: "INTEGER", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    year_offset = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_campaign", x => x.id);
                });

            // Actor depends on both earlier tables and must come after them; creating it first
            // would leave its two foreign keys pointing at tables that do not exist yet.
            migrationBuilder.CreateTable(
                name: "actor",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_type_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    damage = table.Column<int>(type: "INTEGER", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description = table.Column<string>(type: "TEXT", nullable: false),
                    hp_max = table.Column<int>(type: "INTEGER", nullable: false),
                    is_active = table.Column<bool>(type: "INTEGER", nullable: false),
                    is_template = table.Column<bool>(type: "INTEGER", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_actor", x => x.id);
                    // Cascade: deleting an actor type deletes every actor of that type, and
                    // through the cascades on game_character and level_stats those actors'
                    // character and stat rows as well.
                    table.ForeignKey(
                        name: "FK_actor_actor_type_actor_type_id",
                        column: x => x.actor_type_id,
                        principalTable: "actor_type",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    // No onDelete is given, so the action defaults to no action rather than
                    // cascade: with foreign keys enforced, a campaign that still has actors cannot
                    // be deleted, and a null campaign_id is allowed. The CampaignOwnership model
                    // makes this column required with Restrict.
                    table.ForeignKey(
                        name: "FK_actor_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id");
                });

            // game_character hangs off actor through actor_id; the unique index created at the end
            // allows at most one character row per actor.
            migrationBuilder.CreateTable(
                name: "game_character",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    date_retired = table.Column<DateTime>(type: "TEXT", nullable: true),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    full_name = table.Column<string>(type: "TEXT", nullable: false),
                    nickname = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    player_name = table.Column<string>(type: "TEXT", nullable: false),
                    temp_hp = table.Column<int>(type: "INTEGER", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_game_character", x => x.id);
                    // Deleting an actor deletes its character row too.
                    table.ForeignKey(
                        name: "FK_game_character_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // level_stats holds numbered stat rows per actor: ordinal orders them, and the unique
            // (actor_id, ordinal) index below keeps each ordinal once per actor. game_time is the
            // only nullable number in the table.
            migrationBuilder.CreateTable(
                name: "level_stats",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ac = table.Column<int>(type: "INTEGER", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_level = table.Column<int>(type: "INTEGER", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    darkvision = table.Column<int>(type: "INTEGER", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    game_time = table.Column<long>(type: "INTEGER", nullable: true),
                    hit_bonus = table.Column<int>(type: "INTEGER", nullable: false),
                    hp_max = table.Column<int>(type: "INTEGER", nullable: false),
                    initiative_bonus = table.Column<int>(type: "INTEGER", nullable: false),
                    initiative_tiebreaker = table.Column<int>(type: "INTEGER", nullable: false),
                    ordinal = table.Column<int>(type: "INTEGER", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    passive_investigation = table.Column<int>(type: "INTEGER", nullable: false),
                    passive_perception = table.Column<int>(type: "INTEGER", nullable: false),
                    proficiency_bonus = table.Column<int>(type: "INTEGER", nullable: false),
                    save_dc = table.Column<int>(type: "INTEGER", nullable: false),
                    speed = table.Column<int>(type: "INTEGER", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_level_stats", x => x.id);
                    // Cascade, as for game_character, so an actor's stat rows are deleted along
                    // with it.
                    table.ForeignKey(
                        name: "FK_level_stats_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Seed rows go in principals first: actor types and campaigns before the actors that
            // reference them, and actors before their characters. Each columnTypes entry lines up
            // with the column at the same position, so adding a column to one array needs its
            // type, and a value in every row, at the same place.
            migrationBuilder.InsertData(
                table: "actor_type",
                columns: new[] { "id", "campaign_id", "created_utc", "deleted_utc", "description", "label", "origin_node_id", "updated_utc" },
                columnTypes: new[] { "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT" },
                values: new object[,]
                {
                    { new Guid("d0000000-0000-0000-0000-000000000001"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Player Character", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("d0000000-0000-0000-0000-000000000002"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Non-Player Character", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("d0000000-0000-0000-0000-000000000003"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "Monster", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) }
                });

            // Four campaigns are seeded and only the first has is_baseline true; all four labels
            // differ, which the filtered unique index on label, created afterwards, requires.
            migrationBuilder.InsertData(
                table: "campaign",
                columns: new[] { "id", "calendar_id", "created_utc", "deleted_utc", "description", "game_location", "game_time", "is_baseline", "label", "origin_node_id", "updated_utc", "year_offset" },
                columnTypes: new[] { "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "INTEGER", "INTEGER", "TEXT", "TEXT", "TEXT", "INTEGER" },
                values: new object[,]
                {
                    { new Guid("c0000000-0000-0000-0000-000000000001"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "The shared material every campaign draws on.", "", 0L, true, "SRD", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 0 },
                    { new Guid("c0000000-0000-0000-0000-000000000002"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "", 0L, false, "Sunday", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 0 },
                    { new Guid("c0000000-0000-0000-0000-000000000003"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "", 0L, false, "Wednesday", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 0 },
                    { new Guid("c0000000-0000-0000-0000-000000000004"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", "", 0L, false, "BowlWars", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 0 }
                });

            // Both seeded actors reference the first seeded actor type and the second seeded
            // campaign, which the two inserts above have already added. Because they share a
            // campaign, their labels must differ to pass the (campaign_id, label) unique index
            // created below. hp_max is 45 and 29, with damage 0 for each.
            migrationBuilder.InsertData(
                table: "actor",
                columns: new[] { "id", "actor_type_id", "campaign_id", "created_utc", "damage", "deleted_utc", "description", "hp_max", "is_active", "is_template", "label", "origin_node_id", "updated_utc" },
                columnTypes: new[] { "TEXT", "TEXT", "TEXT", "TEXT", "INTEGER", "TEXT", "TEXT", "INTEGER", "INTEGER", "INTEGER", "TEXT", "TEXT", "TEXT" },
                values: new object[,]
                {
                    { new Guid("40000000-0000-0000-0000-000000000001"), new Guid("d0000000-0000-0000-0000-000000000001"), new Guid("c0000000-0000-0000-0000-000000000002"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 0, null, "", 45, true, false, "Boudicca", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("40000000-0000-0000-0000-000000000002"), new Guid("d0000000-0000-0000-0000-000000000001"), new Guid("c0000000-0000-0000-0000-000000000002"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 0, null, "", 29, true, false, "Mr. Jebb", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) }
                });

            // Each seeded character names a different seeded actor in actor_id, so the
            // one-character-per-actor unique index holds; full_name repeats the actor's label.
            migrationBuilder.InsertData(
                table: "game_character",
                columns: new[] { "id", "actor_id", "created_utc", "date_retired", "deleted_utc", "full_name", "nickname", "origin_node_id", "player_name", "temp_hp", "updated_utc" },
                columnTypes: new[] { "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "INTEGER", "TEXT" },
                values: new object[,]
                {
                    { new Guid("41000000-0000-0000-0000-000000000001"), new Guid("40000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, null, "Boudicca", "", new Guid("00000000-0000-0000-0000-000000000000"), "Player One", 0, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("41000000-0000-0000-0000-000000000002"), new Guid("40000000-0000-0000-0000-000000000002"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, null, "Mr. Jebb", "", new Guid("00000000-0000-0000-0000-000000000000"), "Player One", 0, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) }
                });

            // Indexes come after the seed inserts, so a seeded row that broke a unique index would
            // make this step fail rather than the insert.
            migrationBuilder.CreateIndex(
                name: "IX_actor_actor_type_id",
                table: "actor",
                column: "actor_type_id");

            // Only rows with deleted_utc null take part, so a soft-deleted actor frees its label
            // for reuse in the same campaign. SQLite treats nulls as distinct in a unique index,
            // so two live actors with a null campaign_id can still share a label. The index is led
            // by campaign_id, so it also serves lookups of actors by campaign.
            migrationBuilder.CreateIndex(
                name: "IX_actor_campaign_id_label",
                table: "actor",
                columns: new[] { "campaign_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // Campaign labels are unique only among rows that are not soft-deleted; a deleted
            // campaign's label can be taken again.
            migrationBuilder.CreateIndex(
                name: "IX_campaign_label",
                table: "campaign",
                column: "label",
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // Not filtered on deleted_utc: a soft-deleted character row still occupies its
            // actor_id, so a second character for that actor is refused until the first row is
            // actually removed.
            migrationBuilder.CreateIndex(
                name: "IX_game_character_actor_id",
                table: "game_character",
                column: "actor_id",
                unique: true);

            // Also unfiltered, so a soft-deleted stat row keeps its ordinal: an actor with rows at
            // ordinals 1 and 2 cannot get a new row at ordinal 2, even after that row is
            // soft-deleted.
            migrationBuilder.CreateIndex(
                name: "IX_level_stats_actor_id_ordinal",
                table: "level_stats",
                columns: new[] { "actor_id", "ordinal" },
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Tables holding foreign keys go first: game_character and level_stats reference
            // actor, which references actor_type and campaign, so dropping a principal earlier
            // would leave references to a missing table. Dropping a table also removes its indexes
            // and seed rows, so Down needs no separate steps for them.
            migrationBuilder.DropTable(
                name: "game_character");

            migrationBuilder.DropTable(
                name: "level_stats");

            // Actor can be dropped once both tables that reference it are gone.
            migrationBuilder.DropTable(
                name: "actor");

            migrationBuilder.DropTable(
                name: "actor_type");

            // actor_type and campaign have no remaining dependents by this point, so the order
            // between these two does not matter.
            migrationBuilder.DropTable(
                name: "campaign");
        }
    }
}

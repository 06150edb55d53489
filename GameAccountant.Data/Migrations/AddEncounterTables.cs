/*
 * Schema migration that adds an encounter table and an encounter_actor table, linking each
 * encounter to its campaign and each encounter_actor row to an optional actor. Up creates
 * encounter before encounter_actor because the latter's foreign key references it, then indexes
 * every foreign key column. Down reverses this by dropping the dependent table first. Both tables
 * require existing campaign and actor tables keyed by id. Guids and DateTimes are stored in TEXT
 * columns, ints and longs in INTEGER columns, and doubles in REAL columns.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations;

/// <inheritdoc />
public partial class AddEncounterTables : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // current_combatant_id is nullable and gets no foreign key below, so the database does not
        // check that it names an existing row.
        migrationBuilder.CreateTable(
            name: "encounter",
            columns: table => new
            {
                id = table.Column<Guid>(type: "TEXT", nullable: false),
                campaign_id = table.Column<Guid>(type: "TEXT", nullable: false),
                created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                current_combatant_id = table.Column<Guid>(type: "TEXT", nullable: true),
                current_round = table.Column<int>(type: "INTEGER", nullable: false),
                deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                description = table.Column<string>(type: "TEXT", nullable: false),
                ended_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                game_location = table.Column<string>(type: "TEXT", nullable: false),
                game_time = table.Column<long>(type: "INTEGER", nullable: false),
                label = table.Column<string>(type: "TEXT", nullable: false),
                number = table.Column<int>(type: "INTEGER", nullable: false),
                origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_encounter", x => x.id);
                // With Cascade, deleting a campaign deletes all its encounters, and through the
                // encounter_actor cascade below, their encounter_actor rows too.
                table.ForeignKey(
                    name: "FK_encounter_campaign_campaign_id",
                    column: x => x.campaign_id,
                    principalTable: "campaign",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
            });

        // initiative and total_turn_seconds are REAL, so they can hold fractional values, while
        // initiative_roll and turns_taken are whole-number INTEGER columns.
        migrationBuilder.CreateTable(
            name: "encounter_actor",
            columns: table => new
            {
                id = table.Column<Guid>(type: "TEXT", nullable: false),
                ac = table.Column<int>(type: "INTEGER", nullable: false),
                actor_id = table.Column<Guid>(type: "TEXT", nullable: true),
                created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                encounter_id = table.Column<Guid>(type: "TEXT", nullable: false),
                initiative = table.Column<double>(type: "REAL", nullable: false),
                initiative_roll = table.Column<int>(type: "INTEGER", nullable: false),
                label = table.Column<string>(type: "TEXT", nullable: false),
                origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                total_turn_seconds = table.Column<double>(type: "REAL", nullable: false),
                turn_started_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                turns_taken = table.Column<int>(type: "INTEGER", nullable: false),
                updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_encounter_actor", x => x.id);
                // SetNull works only because actor_id is nullable. Deleting an actor keeps the
                // encounter_actor row and its own label, but clears the link.
                table.ForeignKey(
                    name: "FK_encounter_actor_actor_actor_id",
                    column: x => x.actor_id,
                    principalTable: "actor",
                    principalColumn: "id",
                    onDelete: ReferentialAction.SetNull);
                // Deleting an encounter removes every encounter_actor row that points to it.
                table.ForeignKey(
                    name: "FK_encounter_actor_encounter_encounter_id",
                    column: x => x.encounter_id,
                    principalTable: "encounter",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
            });

        // Each foreign key column gets an index, so lookups by campaign, actor or encounter, and
        // the cascade or set-null checks on delete, need not scan the whole table.
        migrationBuilder.CreateIndex(
            name: "IX_encounter_campaign_id",
            table: "encounter",
            column: "campaign_id");

        migrationBuilder.CreateIndex(
            name: "IX_encounter_actor_actor_id",
            table: "encounter_actor",
            column: "actor_id");

        migrationBuilder.CreateIndex(
            name: "IX_encounter_actor_encounter_id",
            table: "encounter_actor",
            column: "encounter_id");
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // encounter_actor is dropped first because its foreign key references encounter, and
        // dropping encounter first would break that constraint.
        migrationBuilder.DropTable(
            name: "encounter_actor");

        migrationBuilder.DropTable(
            name: "encounter");
    }
}

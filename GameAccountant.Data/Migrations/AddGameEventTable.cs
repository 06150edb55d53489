/*
 * Adds a game_event table that belongs to a campaign and can point to an actor and an encounter,
 * and removes it again on rollback. EF Core calls Up when the migration is applied and Down when
 * it is reverted. The DbContext attribute binds the migration to GameDb, and the Migration
 * attribute supplies the id used to order it among that context's migrations.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using GameAccountant.Data;


namespace GameAccountant.Data.Migrations;

[DbContext(typeof(GameDb))]
[Migration("20260819004617_AddGameEventTable")]
public partial class AddGameEventTable : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Guid and DateTime values are stored in TEXT columns, and the game-time bounds in INTEGER
        // columns. Only the actor, encounter, end, deletion and revert columns accept null. Every
        // other column, including reverted_reason and summary_md, needs a value on each insert.
        migrationBuilder.CreateTable(
            name: "game_event",
            columns: table => new
            {
                id = table.Column<Guid>(type: "TEXT", nullable: false),
                actor_id = table.Column<Guid>(type: "TEXT", nullable: true),
                campaign_id = table.Column<Guid>(type: "TEXT", nullable: false),
                created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                description = table.Column<string>(type: "TEXT", nullable: false),
                encounter_id = table.Column<Guid>(type: "TEXT", nullable: true),
                ended_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                game_time_end = table.Column<long>(type: "INTEGER", nullable: true),
                game_time_start = table.Column<long>(type: "INTEGER", nullable: false),
                label = table.Column<string>(type: "TEXT", nullable: false),
                origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                reverted_reason = table.Column<string>(type: "TEXT", nullable: false),
                reverted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                started_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                summary_md = table.Column<string>(type: "TEXT", nullable: false),
                updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                // The id column alone is the primary key, so each event needs a distinct Guid.
                table.PrimaryKey("PK_game_event", x => x.id);
                // actor_id is nullable, which lets SetNull work: deleting an actor keeps its
                // events and clears their actor link.
                table.ForeignKey(
                    name: "FK_game_event_actor_actor_id",
                    column: x => x.actor_id,
                    principalTable: "actor",
                    principalColumn: "id",
                    onDelete: ReferentialAction.SetNull);
                // Cascade deletes all of a campaign's events together with the campaign.
                table.ForeignKey(
                    name: "FK_game_event_campaign_campaign_id",
                    column: x => x.campaign_id,
                    principalTable: "campaign",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
                // Deleting an encounter clears encounter_id on its events in the same way.
                table.ForeignKey(
                    name: "FK_game_event_encounter_encounter_id",
                    column: x => x.encounter_id,
                    principalTable: "encounter",
                    principalColumn: "id",
                    onDelete: ReferentialAction.SetNull);
            });

        // Each of the three foreign-key columns gets its own index, which supports lookups by that
        // column.
        migrationBuilder.CreateIndex(
            name: "IX_game_event_actor_id",
            table: "game_event",
            column: "actor_id");

        migrationBuilder.CreateIndex(
            name: "IX_game_event_campaign_id",
            table: "game_event",
            column: "campaign_id");

        migrationBuilder.CreateIndex(
            name: "IX_game_event_encounter_id",
            table: "game_event",
            column: "encounter_id");
    }

    /// <summary>
    /// Reverts Up by removing the game_event table.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the table also removes its indexes and foreign keys; the actor, campaign and
        // encounter tables are left as they are.
        migrationBuilder.DropTable(
            name: "game_event");
    }
}

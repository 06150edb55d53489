using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using GameAccountant.Data;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    [DbContext(typeof(GameDb))]
    [Migration("20260819020753_AddEncounterTurns")]
    public partial class AddEncounterTurns : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Depends on the actor and encounter tables from earlier migrations. hit_points is
            // nullable, so a turn may carry no hit point value.
            migrationBuilder.CreateTable(
                name: "encounter_turn",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    encounter_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    round = table.Column<int>(type: "INTEGER", nullable: false),
                    turn = table.Column<int>(type: "INTEGER", nullable: false),
                    hit_points = table.Column<int>(type: "INTEGER", nullable: true),
                    note = table.Column<string>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_encounter_turn", x => x.id);
                    // Deleting an actor keeps the turn history but clears actor_id.
                    table.ForeignKey(
                        name: "FK_encounter_turn_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.SetNull);
                    // Turns are removed with their encounter, and so with the campaign that owns
                    // it.
                    table.ForeignKey(
                        name: "FK_encounter_turn_encounter_encounter_id",
                        column: x => x.encounter_id,
                        principalTable: "encounter",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // These index the two foreign key columns, so deletes on actor or encounter need not
            // scan encounter_turn.
            migrationBuilder.CreateIndex(
                name: "IX_encounter_turn_actor_id",
                table: "encounter_turn",
                column: "actor_id");

            migrationBuilder.CreateIndex(
                name: "IX_encounter_turn_encounter_id",
                table: "encounter_turn",
                column: "encounter_id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "encounter_turn");
        }
    }
}

/*
 * Creates the active_effect table, where each row belongs to one actor and may also be tied to an
 * encounter. Each row keeps wall-clock start, end and soft-delete times alongside a game-time
 * start and an optional game-time end. Up builds the table with its two foreign keys and then adds
 * two indexes. Down drops the table alone.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260827000002_AddActiveEffectTable")]
    public partial class AddActiveEffectTable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Ids and timestamps are TEXT columns. game_time_start and game_time_end are INTEGER
            // longs, and an effect with no game_time_end stores NULL there.
            migrationBuilder.CreateTable(
                name: "active_effect",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description = table.Column<string>(type: "TEXT", nullable: false),
                    encounter_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    ended_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    game_time_end = table.Column<long>(type: "INTEGER", nullable: true),
                    game_time_start = table.Column<long>(type: "INTEGER", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    started_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_active_effect", x => x.id);
                    // Cascade: deleting an actor deletes its effects with it, so no effect
                    // outlives its actor.
                    table.ForeignKey(
                        name: "FK_active_effect_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    // SetNull: deleting an encounter keeps its effects and clears their
                    // encounter_id, which is why that column is nullable.
                    table.ForeignKey(
                        name: "FK_active_effect_encounter_encounter_id",
                        column: x => x.encounter_id,
                        principalTable: "encounter",
                        principalColumn: "id",
                        onDelete: ReferentialAction.SetNull);
                });

            // The index is not unique, so one actor may hold several effects with the same label.
            // Because actor_id leads, the index also serves lookups by actor alone.
            migrationBuilder.CreateIndex(
                name: "IX_active_effect_actor_id_label",
                table: "active_effect",
                columns: new[] { "actor_id", "label" });

            migrationBuilder.CreateIndex(
                name: "IX_active_effect_encounter_id",
                table: "active_effect",
                column: "encounter_id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table removes its indexes and foreign keys with it, so Down needs no
            // separate drops.
            migrationBuilder.DropTable(
                name: "active_effect");
        }
    }
}

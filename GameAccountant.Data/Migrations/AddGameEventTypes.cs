/*
 * Adds game event types: a game_event_type table whose rows may belong to a campaign and may sit
 * under a parent type, and a nullable game_event.game_event_type_id column that points at one of
 * them. Up adds the column first, builds and seeds the table, and indexes both. It links the
 * column to the table last, once the table exists. Down undoes these steps in reverse.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260827000003_AddGameEventTypes")]
    public partial class AddGameEventTypes : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing game_event rows take NULL and need no value;
            // they stay untyped until one is set.
            migrationBuilder.AddColumn<Guid>(
                name: "game_event_type_id",
                table: "game_event",
                type: "TEXT",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "game_event_type",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    b20_message = table.Column<string>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    parent_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_game_event_type", x => x.id);
                    table.ForeignKey(
                        name: "FK_game_event_type_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id");
                    // The parent link points back into the same table. SetNull means deleting a
                    // type leaves its child types in place with no parent, rather than deleting
                    // them.
                    table.ForeignKey(
                        name: "FK_game_event_type_game_event_type_parent_id",
                        column: x => x.parent_id,
                        principalTable: "game_event_type",
                        principalColumn: "id",
                        onDelete: ReferentialAction.SetNull);
                });

            // Seeds one type labelled Action with no campaign and no parent, so the table is not
            // empty after Up. Its timestamps are fixed values, not the time the migration runs.
            migrationBuilder.InsertData(
                table: "game_event_type",
                columns: new[] { "id", "b20_message", "campaign_id", "created_utc", "deleted_utc", "label", "origin_node_id", "parent_id", "updated_utc" },
                values: new object[] { new Guid("b3000000-0000-0000-0000-000000000001"), "", null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Action", new Guid("00000000-0000-0000-0000-000000000000"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) });

            migrationBuilder.CreateIndex(
                name: "IX_game_event_game_event_type_id",
                table: "game_event",
                column: "game_event_type_id");

            // Labels are unique per campaign only among rows whose deleted_utc is NULL, so a
            // soft-deleted type frees its label for reuse. SQLite treats NULLs as distinct in a
            // unique index, so types with no campaign are not held unique against one another
            // here.
            migrationBuilder.CreateIndex(
                name: "IX_game_event_type_campaign_id_label",
                table: "game_event_type",
                columns: new[] { "campaign_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            migrationBuilder.CreateIndex(
                name: "IX_game_event_type_parent_id",
                table: "game_event_type",
                column: "parent_id");

            // This key is added only after the table is created, because it needs its principal
            // table. SetNull means deleting a type leaves its events with no type rather than
            // deleting them.
            migrationBuilder.AddForeignKey(
                name: "FK_game_event_game_event_type_game_event_type_id",
                table: "game_event",
                column: "game_event_type_id",
                principalTable: "game_event_type",
                principalColumn: "id",
                onDelete: ReferentialAction.SetNull);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key into game_event_type must go before that table is dropped, since game_event
            // still refers to it.
            migrationBuilder.DropForeignKey(
                name: "FK_game_event_game_event_type_game_event_type_id",
                table: "game_event");

            migrationBuilder.DropTable(
                name: "game_event_type");

            // The index on game_event_type_id is dropped before the column it covers.
            migrationBuilder.DropIndex(
                name: "IX_game_event_game_event_type_id",
                table: "game_event");

            migrationBuilder.DropColumn(
                name: "game_event_type_id",
                table: "game_event");
        }
    }
}

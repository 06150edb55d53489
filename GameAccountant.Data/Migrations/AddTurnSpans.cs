/*
 * An Entity Framework Core migration that adds two required integer columns, game_time_start and
 * game_time_end, to the encounter_turn table, and removes them again when rolled back.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260820015508_AddTurnSpans")]
    public partial class AddTurnSpans : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column cannot be null, every row already in the table gets the default
            // 0, so an older turn reads as a span from 0 to 0 until it is rewritten.
            migrationBuilder.AddColumn<long>(
                name: "game_time_end",
                table: "encounter_turn",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0L);

            migrationBuilder.AddColumn<long>(
                name: "game_time_start",
                table: "encounter_turn",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0L);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards their stored values, and running Up again restores
            // them only as 0.
            migrationBuilder.DropColumn(
                name: "game_time_end",
                table: "encounter_turn");

            migrationBuilder.DropColumn(
                name: "game_time_start",
                table: "encounter_turn");
        }
    }
}

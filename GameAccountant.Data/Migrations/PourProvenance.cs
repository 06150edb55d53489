/*
 * Extends the schema so that spells, roll definitions, monsters and counter reset types can each
 * record an optional source identifier. Up adds a nullable Guid column named source_id, stored as
 * TEXT, to each of the four tables. It then sets that column to null on six counter_reset_type
 * rows, picked by their id key. Down drops the same four columns.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260821004947_PourProvenance")]
    public partial class PourProvenance : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so rows that already exist stay valid without a source value
            // and no default is needed.
            migrationBuilder.AddColumn<Guid>(
                name: "source_id",
                table: "spell",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "source_id",
                table: "roll_definition",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "source_id",
                table: "monster",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "source_id",
                table: "counter_reset_type",
                type: "TEXT",
                nullable: true);

            // AddColumn leaves the new column null on existing rows, so these six updates write
            // the value those rows already hold. Each one targets a single row through its id key.
            migrationBuilder.UpdateData("counter_reset_type", "id", new Guid("b2000000-0000-0000-0000-000000000001"), "source_id", null);
            migrationBuilder.UpdateData("counter_reset_type", "id", new Guid("b2000000-0000-0000-0000-000000000002"), "source_id", null);
            migrationBuilder.UpdateData("counter_reset_type", "id", new Guid("b2000000-0000-0000-0000-000000000003"), "source_id", null);
            migrationBuilder.UpdateData("counter_reset_type", "id", new Guid("b2000000-0000-0000-0000-000000000004"), "source_id", null);
            migrationBuilder.UpdateData("counter_reset_type", "id", new Guid("b2000000-0000-0000-0000-000000000005"), "source_id", null);
            migrationBuilder.UpdateData("counter_reset_type", "id", new Guid("b2000000-0000-0000-0000-000000000006"), "source_id", null);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping each column deletes any source values stored in it. No separate step undoes
            // the null updates, because their column goes away with it.
            migrationBuilder.DropColumn(
                name: "source_id",
                table: "spell");

            migrationBuilder.DropColumn(
                name: "source_id",
                table: "roll_definition");

            migrationBuilder.DropColumn(
                name: "source_id",
                table: "monster");

            migrationBuilder.DropColumn(
                name: "source_id",
                table: "counter_reset_type");
        }
    }
}

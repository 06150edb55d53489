/*
 * Links roll_definition rows to monster rows through a new monster_id column, with an index and a
 * foreign key. Down removes these in the reverse order of Up.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260819205221_AddMonsterRollTemplates")]
    public partial class AddMonsterRollTemplates : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing roll definitions stay valid without a monster. The Guid is
            // stored as TEXT.
            migrationBuilder.AddColumn<Guid>(
                name: "monster_id",
                table: "roll_definition",
                type: "TEXT",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_roll_definition_monster_id",
                table: "roll_definition",
                column: "monster_id");

            // With Cascade, deleting a monster also deletes its roll definitions. Rows whose
            // monster_id is null are not affected.
            migrationBuilder.AddForeignKey(
                name: "FK_roll_definition_monster_monster_id",
                table: "roll_definition",
                column: "monster_id",
                principalTable: "monster",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key is dropped first because it depends on the index and column removed below.
            migrationBuilder.DropForeignKey(
                name: "FK_roll_definition_monster_monster_id",
                table: "roll_definition");

            migrationBuilder.DropIndex(
                name: "IX_roll_definition_monster_id",
                table: "roll_definition");

            // Dropping the column discards any monster links stored in it.
            migrationBuilder.DropColumn(
                name: "monster_id",
                table: "roll_definition");
        }
    }
}

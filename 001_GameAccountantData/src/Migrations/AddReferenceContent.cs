#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace GameAccountant.Data.Migrations
{
    using GameAccountant.Data;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    
    /// <inheritdoc />
    public partial class AddReferenceContent : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key goes first because game_character.class_id references actor_class,
            // and that table cannot be dropped while the constraint still points at it.
            migrationBuilder.DropForeignKey(
                name: "FK_game_character_actor_class_class_id",
                table: "game_character");

            migrationBuilder.DropTable(
                name: "actor_class");

            migrationBuilder.DropTable(
                name: "weapon_mastery");

            // The index covers class_id, so it is dropped before that column.
            migrationBuilder.DropIndex(
                name: "IX_game_character_class_id",
                table: "game_character");

            migrationBuilder.DropColumn(
                name: "class_id",
                table: "game_character");

            migrationBuilder.DropColumn(
                name: "hit_die_sides",
                table: "game_character");
        }
    }
}

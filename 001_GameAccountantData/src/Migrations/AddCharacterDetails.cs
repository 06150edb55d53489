using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260827000004_AddCharacterDetails")]
    public partial class AddCharacterDetails : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes every stored character profile row; the data is lost, not
            // archived, so a later Up starts with an empty table.
            migrationBuilder.DropTable(
                name: "character_profile");

            // SQLite cannot drop columns in place on older engines, so EF Core may rebuild
            // game_character by copying its rows.
            migrationBuilder.DropColumn(
                name: "armor_class",
                table: "game_character");

            migrationBuilder.DropColumn(
                name: "speed",
                table: "game_character");
        }
    }
}

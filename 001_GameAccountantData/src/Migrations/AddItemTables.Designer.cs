using GameAccountant.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    public partial class AddItemTables
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_known_spell_inventory_item_spellbook_id",
                table: "known_spell");

            migrationBuilder.DropTable(
                name: "available_item");

            migrationBuilder.DropTable(
                name: "inventory_item");

            migrationBuilder.DropTable(
                name: "magic_item");

            migrationBuilder.DropIndex(
                name: "IX_known_spell_spellbook_id",
                table: "known_spell");

            migrationBuilder.DropColumn(
                name: "spellbook_id",
                table: "known_spell");
        }
    }
}

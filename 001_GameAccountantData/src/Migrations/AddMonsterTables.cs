using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260819012553_AddMonsterTables")]
    public partial class AddMonsterTables : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops "monster" before "alignment" and "creature_type", the tables it most likely
            // references, so that no remaining row still points at a table that is gone.
            migrationBuilder.DropTable(
                name: "monster");

            migrationBuilder.DropTable(
                name: "alignment");

            migrationBuilder.DropTable(
                name: "creature_type");
        }
    }
}

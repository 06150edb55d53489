using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using GameAccountant.Data;


namespace GameAccountant.Data.Migrations;

[DbContext(typeof(GameDb))]
[Migration("20260819004617_AddGameEventTable")]
public partial class AddGameEventTable : Migration
{
    /// <summary>
    /// Rolling back removes the game_event table, so every recorded game event stored in it is
    /// lost.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Drops only game_event; other tables remain untouched by this rollback.
        migrationBuilder.DropTable(
            name: "game_event");
    }
}

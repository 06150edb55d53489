using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations;

/// <inheritdoc />
public partial class AddEncounterTables : Migration
{
    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Drop encounter_actor before encounter; it presumably references encounter, so dropping
        // encounter first could fail.
        migrationBuilder.DropTable(
            name: "encounter_actor");

        migrationBuilder.DropTable(
            name: "encounter");
    }
}

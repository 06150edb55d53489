using Microsoft.EntityFrameworkCore.Migrations;

namespace GameAccountant.Data.Migrations;

public partial class AddRollTables : Migration
{
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable("actor_ability");
        migrationBuilder.DropTable("actor_skill");
        migrationBuilder.DropTable("roll_part");

        // Dependent tables are dropped first so no remaining table still references ability or
        // roll_definition when they are removed.
        migrationBuilder.DropTable("ability");
        migrationBuilder.DropTable("roll_definition");

        // SQLite cannot drop columns in place, so each DropColumn rebuilds game_character.
        migrationBuilder.DropColumn("critical_on", "game_character");
        migrationBuilder.DropColumn("level", "game_character");
        migrationBuilder.DropColumn("proficiency_bonus_override", "game_character");
        migrationBuilder.DropColumn("spellcasting_ability", "game_character");
    }
}

/*
 * Extends the game character schema: it adds armor class and speed columns to game_character and
 * creates a character_profile table of free-text descriptive fields linked to a character. Up adds
 * the columns, creates the table with its key and foreign key, sets the new columns on two
 * fixed-key character rows, and then indexes the profile's character link. Down drops the table
 * and then the two columns, in the reverse of Up.
 */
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
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so the default of 0 is what fills it for every row that
            // already exists when the column is added.
            migrationBuilder.AddColumn<int>(
                name: "armor_class",
                table: "game_character",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // Speed follows the same rule as armor class: existing rows get 0.
            migrationBuilder.AddColumn<int>(
                name: "speed",
                table: "game_character",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // Every descriptive field is a required string, so callers must store an empty string
            // rather than null for unknown values; Guid and DateTime values are stored as TEXT,
            // and only deleted_utc may be null.
            migrationBuilder.CreateTable(
                name: "character_profile",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    character_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    race = table.Column<string>(type: "TEXT", nullable: false),
                    background = table.Column<string>(type: "TEXT", nullable: false),
                    alignment = table.Column<string>(type: "TEXT", nullable: false),
                    faith = table.Column<string>(type: "TEXT", nullable: false),
                    gender = table.Column<string>(type: "TEXT", nullable: false),
                    age = table.Column<string>(type: "TEXT", nullable: false),
                    size = table.Column<string>(type: "TEXT", nullable: false),
                    height = table.Column<string>(type: "TEXT", nullable: false),
                    weight = table.Column<string>(type: "TEXT", nullable: false),
                    eyes = table.Column<string>(type: "TEXT", nullable: false),
                    hair = table.Column<string>(type: "TEXT", nullable: false),
                    skin = table.Column<string>(type: "TEXT", nullable: false),
                    personality_traits = table.Column<string>(type: "TEXT", nullable: false),
                    ideals = table.Column<string>(type: "TEXT", nullable: false),
                    bonds = table.Column<string>(type: "TEXT", nullable: false),
                    flaws = table.Column<string>(type: "TEXT", nullable: false),
                    backstory = table.Column<string>(type: "TEXT", nullable: false),
                    allies = table.Column<string>(type: "TEXT", nullable: false),
                    proficiencies = table.Column<string>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The profile has its own id, separate from the character it describes.
                    table.PrimaryKey("PK_character_profile", x => x.id);
                    // With cascade delete, removing a game_character row also removes every
                    // profile that points at it, including profiles whose deleted_utc is set.
                    table.ForeignKey(
                        name: "FK_character_profile_game_character_character_id",
                        column: x => x.character_id,
                        principalTable: "game_character",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Writes the new columns for a row with a fixed key, using the same 0 as the column
            // default.
            migrationBuilder.UpdateData(
                table: "game_character",
                keyColumn: "id",
                keyValue: new Guid("41000000-0000-0000-0000-000000000001"),
                columns: new[] { "armor_class", "speed" },
                values: new object[] { 0, 0 });

            // The second fixed-key row gets the same 0, 0 values.
            migrationBuilder.UpdateData(
                table: "game_character",
                keyColumn: "id",
                keyValue: new Guid("41000000-0000-0000-0000-000000000002"),
                columns: new[] { "armor_class", "speed" },
                values: new object[] { 0, 0 });

            // The filter limits uniqueness to rows whose deleted_utc is null: a character may have
            // one live profile plus any number of soft-deleted ones, but a second live profile for
            // the same character_id is rejected.
            migrationBuilder.CreateIndex(
                name: "IX_character_profile_character_id",
                table: "character_profile",
                column: "character_id",
                unique: true,
                filter: "\"deleted_utc\" IS NULL");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removing the table also removes its foreign key and filtered index.
            migrationBuilder.DropTable(
                name: "character_profile");

            // Any armor class values stored since Up ran are lost here.
            migrationBuilder.DropColumn(
                name: "armor_class",
                table: "game_character");

            // Speed values are likewise discarded, leaving game_character as it was before Up.
            migrationBuilder.DropColumn(
                name: "speed",
                table: "game_character");
        }
    }
}

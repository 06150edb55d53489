/*
 * Adds a nullable class link and a hit-die count to game_character, creates two campaign-scoped
 * lookup tables (actor_class and weapon_mastery), seeds each with fixed rows, and then indexes and
 * links them. Up adds the columns, builds the tables, inserts the seed rows and rewrites the two
 * existing seeded characters. It adds the indexes and the character-to-class foreign key last,
 * once every table they refer to exists. Down reverses the work, dropping that foreign key before
 * the table it points at. The warning suppression covers the rectangular object[,] arrays that
 * InsertData takes for multi-row seeds, which the CA1814 rule would otherwise flag.
 */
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
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows already in game_character stay valid once the column is added; a
            // character with no class holds null here. It is stored as TEXT, the same type used
            // for every Guid column in this migration.
            migrationBuilder.AddColumn<Guid>(
                name: "class_id",
                table: "game_character",
                type: "TEXT",
                nullable: true);

            // The column is non-nullable, so existing rows need a value the moment it is added.
            // The default of 0 fills them, and 0 is also the value the seeded characters are given
            // further down.
            migrationBuilder.AddColumn<int>(
                name: "hit_die_sides",
                table: "game_character",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // Seeded rows below carry null in campaign_id, while a non-null value ties a row to
            // one campaign through the foreign key. The unique index built at the end uses
            // deleted_utc being null to tell live rows from removed ones.
            migrationBuilder.CreateTable(
                name: "actor_class",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description_md = table.Column<string>(type: "TEXT", nullable: false),
                    hit_die = table.Column<int>(type: "INTEGER", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_actor_class", x => x.id);
                    // No onDelete is given here, unlike the game_character link added at the end.
                    // EF Core's default of no action therefore applies, and the database neither
                    // cascades nor nulls anything when a referenced campaign row is deleted.
                    table.ForeignKey(
                        name: "FK_actor_class_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id");
                });

            // Same layout as actor_class, minus hit_die and with a plain description column in
            // place of description_md. The same campaign scope and deleted_utc rules apply.
            migrationBuilder.CreateTable(
                name: "weapon_mastery",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description = table.Column<string>(type: "TEXT", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_weapon_mastery", x => x.id);
                    table.ForeignKey(
                        name: "FK_weapon_mastery_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id");
                });

            // Inserts twelve class rows with fixed ids, so they keep the same keys on every
            // database this runs on. Each has a null campaign_id and no deleted_utc, so all count
            // as live for the unique index created later. hit_die ranges from 6 (Sorcerer, Wizard)
            // to 12 (Barbarian). That index is built after these inserts, so two matching labels
            // here would make its creation fail.
            migrationBuilder.InsertData(
                table: "actor_class",
                columns: new[] { "id", "campaign_id", "created_utc", "deleted_utc", "description_md", "hit_die", "label", "origin_node_id", "updated_utc" },
                values: new object[,]
                {
                    { new Guid("b4000000-0000-0000-0000-000000000001"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A fierce warrior whose rage carries blows armour was not built for.", 12, "Barbarian", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000002"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A magician whose instrument is the spell and whose spell is the song.", 8, "Bard", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000003"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A priest whose god answers, visibly, and sometimes with fire.", 8, "Cleric", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000004"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A keeper of the wild who can borrow its shapes as well as its storms.", 8, "Druid", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000005"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A master of weapons, armour, and the space between two people.", 10, "Fighter", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000006"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A disciplined striker whose body outpaces most arsenals.", 8, "Monk", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000007"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A sworn knight whose oath is a weapon and a shield at once.", 10, "Paladin", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000008"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A hunter at the map's edge, half tracker and half spellcaster.", 10, "Ranger", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-000000000009"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A specialist in going unnoticed, and in the one precise blow.", 8, "Rogue", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-00000000000a"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A caster whose magic is inherited, not studied, and shows it.", 6, "Sorcerer", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-00000000000b"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A caster whose power is borrowed from something that keeps accounts.", 8, "Warlock", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b4000000-0000-0000-0000-00000000000c"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "A scholar of magic, carrying a library into places that burn them.", 6, "Wizard", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) }
                });

            // Targets one existing character by its fixed id and writes a null class and 0 sides.
            // These are the values the new column definitions already gave it, so the stored row
            // does not change. If no row has that id, the update touches nothing.
            migrationBuilder.UpdateData(
                table: "game_character",
                keyColumn: "id",
                keyValue: new Guid("41000000-0000-0000-0000-000000000001"),
                columns: new[] { "class_id", "hit_die_sides" },
                values: new object[] { null, 0 });

            // Same as the previous update, for the second seeded character.
            migrationBuilder.UpdateData(
                table: "game_character",
                keyColumn: "id",
                keyValue: new Guid("41000000-0000-0000-0000-000000000002"),
                columns: new[] { "class_id", "hit_die_sides" },
                values: new object[] { null, 0 });

            // Inserts eight mastery rows, with the same null campaign and missing deletion time as
            // the class seed. Their labels are all distinct, so the unique index below can be
            // built over them.
            migrationBuilder.InsertData(
                table: "weapon_mastery",
                columns: new[] { "id", "campaign_id", "created_utc", "deleted_utc", "description", "label", "origin_node_id", "updated_utc" },
                values: new object[,]
                {
                    { new Guid("20000000-0000-0000-0000-000000000001"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "You might be able to cleave, if you hit and another target is within 5 feet of the original target.", "Cleave", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("20000000-0000-0000-0000-000000000002"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Target takes 3 HP damage on a miss", "Graze", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("20000000-0000-0000-0000-000000000003"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Make the Light weapon extra attack during your Attack action instead of as a bonus action", "Nick", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("20000000-0000-0000-0000-000000000004"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Push a Large or smaller creature up to 10 feet away.", "Push", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("20000000-0000-0000-0000-000000000005"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Target has disadvantage on its next attack roll.", "Sap", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("20000000-0000-0000-0000-000000000006"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Reduce target's speed by 10 feet.", "Slow", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("20000000-0000-0000-0000-000000000007"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Target must make a Constitution saving throw or fall Prone.", "Topple", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("20000000-0000-0000-0000-000000000008"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Gain Advantage on your next attack roll against this target.", "Vex", new Guid("00000000-0000-0000-0000-000000000000"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) }
                });

            // A plain, non-unique index, since many characters may share one class. It serves
            // lookups from a class to its characters, including the ones the database must find
            // when a class row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_game_character_class_id",
                table: "game_character",
                column: "class_id");

            // Unique per campaign and label, but the filter limits it to rows whose deleted_utc is
            // null. Once a row's deleted_utc is set, for example on the "Monk" row, another "Monk"
            // may be inserted into the same campaign without conflict.
            migrationBuilder.CreateIndex(
                name: "IX_actor_class_campaign_id_label",
                table: "actor_class",
                columns: new[] { "campaign_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // Applies the same filtered uniqueness rule as the actor_class index to mastery
            // labels.
            migrationBuilder.CreateIndex(
                name: "IX_weapon_mastery_campaign_id_label",
                table: "weapon_mastery",
                columns: new[] { "campaign_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // Added last, after actor_class exists and holds its rows. SetNull means deleting a
            // class leaves its characters in place with class_id cleared, which the nullable
            // column added at the top allows.
            migrationBuilder.AddForeignKey(
                name: "FK_game_character_actor_class_class_id",
                table: "game_character",
                column: "class_id",
                principalTable: "actor_class",
                principalColumn: "id",
                onDelete: ReferentialAction.SetNull);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Must run before actor_class is dropped, since this constraint on game_character
            // still refers to that table.
            migrationBuilder.DropForeignKey(
                name: "FK_game_character_actor_class_class_id",
                table: "game_character");

            // Dropping the table also removes its seed rows, its campaign foreign key and its
            // filtered unique index, so none of these need a separate step.
            migrationBuilder.DropTable(
                name: "actor_class");

            // Nothing else in this migration refers to weapon_mastery, so its position relative to
            // the actor_class drop does not matter.
            migrationBuilder.DropTable(
                name: "weapon_mastery");

            // This index covers class_id, so it is removed before that column is.
            migrationBuilder.DropIndex(
                name: "IX_game_character_class_id",
                table: "game_character");

            // Removes the class link along with any class values characters held. Applying Up
            // again brings the column back as null for every row.
            migrationBuilder.DropColumn(
                name: "class_id",
                table: "game_character");

            // Removes the hit-die count, including any values written since Up ran. Applying Up
            // again refills the column with 0.
            migrationBuilder.DropColumn(
                name: "hit_die_sides",
                table: "game_character");
        }
    }
}

/*
 * Extends the SQLite schema with tables for abilities, per-actor ability scores and skills, and
 * stored roll definitions made of ordered parts, and adds four rules columns to game_character. Up
 * first adds the character columns. It then creates each parent table before any table whose
 * foreign key points at it, fills the new columns on two rows keyed by fixed ids, and builds the
 * indexes last. Down reverses this, removing child tables before their parents and then the added
 * columns. Guids and timestamps are stored as TEXT and booleans as INTEGER, which is how the
 * SQLite provider maps them.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace GameAccountant.Data.Migrations;

public partial class AddRollTables : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is NOT NULL, so SQLite needs a default to fill rows that already exist; every
        // existing character starts with 0 here.
        migrationBuilder.AddColumn<int>(
            name: "critical_on",
            table: "game_character",
            type: "INTEGER",
            nullable: false,
            defaultValue: 0);

        // Existing characters get level 0 from this default; only the two rows updated further
        // down are moved to level 1.
        migrationBuilder.AddColumn<int>(
            name: "level",
            table: "game_character",
            type: "INTEGER",
            nullable: false,
            defaultValue: 0);

        // Like the other added integer columns, 0 is written into every existing row when the
        // column is added.
        migrationBuilder.AddColumn<int>(
            name: "proficiency_bonus_override",
            table: "game_character",
            type: "INTEGER",
            nullable: false,
            defaultValue: 0);

        // Existing rows receive an empty string rather than null, since the column is declared
        // non-nullable.
        migrationBuilder.AddColumn<string>(
            name: "spellcasting_ability",
            table: "game_character",
            type: "TEXT",
            nullable: false,
            defaultValue: "");

        // Created ahead of actor_ability because that table's foreign key references ability.id.
        migrationBuilder.CreateTable(
            name: "ability",
            columns: table => new
            {
                id = table.Column<Guid>(type: "TEXT", nullable: false),
                campaign_id = table.Column<Guid>(type: "TEXT", nullable: false),
                created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                label = table.Column<string>(type: "TEXT", nullable: false),
                long_name = table.Column<string>(type: "TEXT", nullable: false),
                ordinal = table.Column<int>(type: "INTEGER", nullable: false),
                origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_ability", x => x.id);
                // Deleting a campaign removes its abilities, and through actor_ability's own
                // cascade, every actor score tied to those abilities.
                table.ForeignKey(
                    name: "FK_ability_campaign_campaign_id",
                    column: x => x.campaign_id,
                    principalTable: "campaign",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
            });

        // Skills are kept per actor as name text in skill_name, not as a reference to a separate
        // skill table.
        migrationBuilder.CreateTable(
            name: "actor_skill",
            columns: table => new
            {
                id = table.Column<Guid>(type: "TEXT", nullable: false),
                actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                has_expertise = table.Column<bool>(type: "INTEGER", nullable: false),
                is_proficient = table.Column<bool>(type: "INTEGER", nullable: false),
                origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                skill_name = table.Column<string>(type: "TEXT", nullable: false),
                updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_actor_skill", x => x.id);
                // Removing an actor removes its skill rows in the same delete.
                table.ForeignKey(
                    name: "FK_actor_skill_actor_actor_id",
                    column: x => x.actor_id,
                    principalTable: "actor",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
            });

        // actor_id is nullable here, so a definition can exist without an owning actor. The table
        // is created before roll_part, whose foreign key references it.
        migrationBuilder.CreateTable(
            name: "roll_definition",
            columns: table => new
            {
                id = table.Column<Guid>(type: "TEXT", nullable: false),
                actor_id = table.Column<Guid>(type: "TEXT", nullable: true),
                counter_label = table.Column<string>(type: "TEXT", nullable: true),
                deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                description = table.Column<string>(type: "TEXT", nullable: false),
                group = table.Column<string>(type: "TEXT", nullable: false),
                label = table.Column<string>(type: "TEXT", nullable: false),
                origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                restores = table.Column<bool>(type: "INTEGER", nullable: false),
                updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_roll_definition", x => x.id);
                // A definition owned by an actor is deleted with that actor, and that delete
                // cascades on to its roll_part rows.
                table.ForeignKey(
                    name: "FK_roll_definition_actor_actor_id",
                    column: x => x.actor_id,
                    principalTable: "actor",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
            });

        // Joins an actor to an ability with a score and a saving-throw proficiency flag, so both
        // ability and actor must exist before this table is created.
        migrationBuilder.CreateTable(
            name: "actor_ability",
            columns: table => new
            {
                id = table.Column<Guid>(type: "TEXT", nullable: false),
                ability_id = table.Column<Guid>(type: "TEXT", nullable: false),
                actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                save_proficient = table.Column<bool>(type: "INTEGER", nullable: false),
                score = table.Column<int>(type: "INTEGER", nullable: false),
                updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_actor_ability", x => x.id);
                // Two cascading paths lead to this table: removing either the referenced ability
                // or the referenced actor deletes the row.
                table.ForeignKey(
                    name: "FK_actor_ability_ability_ability_id",
                    column: x => x.ability_id,
                    principalTable: "ability",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
                table.ForeignKey(
                    name: "FK_actor_ability_actor_actor_id",
                    column: x => x.actor_id,
                    principalTable: "actor",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
            });

        // Each row is one step of a roll definition, with order giving its position and
        // roll_definition_id tying it to its parent. Text columns such as kind, crit_rule,
        // repeat_mode and save_mode are required, while ability, skill, damage_type and the
        // alternative expressions may be null.
        migrationBuilder.CreateTable(
            name: "roll_part",
            columns: table => new
            {
                id = table.Column<Guid>(type: "TEXT", nullable: false),
                ability = table.Column<string>(type: "TEXT", nullable: true),
                add_ability_modifier = table.Column<bool>(type: "INTEGER", nullable: false),
                add_proficiency = table.Column<bool>(type: "INTEGER", nullable: false),
                applies_when = table.Column<string>(type: "TEXT", nullable: false),
                crit_rule = table.Column<string>(type: "TEXT", nullable: false),
                critical_expression = table.Column<string>(type: "TEXT", nullable: true),
                damage_type = table.Column<string>(type: "TEXT", nullable: true),
                deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                expression = table.Column<string>(type: "TEXT", nullable: false),
                flat_bonus = table.Column<int>(type: "INTEGER", nullable: false),
                half_on_save = table.Column<bool>(type: "INTEGER", nullable: false),
                kind = table.Column<string>(type: "TEXT", nullable: false),
                label = table.Column<string>(type: "TEXT", nullable: false),
                order = table.Column<int>(type: "INTEGER", nullable: false),
                origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                repeat = table.Column<int>(type: "INTEGER", nullable: false),
                repeat_mode = table.Column<string>(type: "TEXT", nullable: false),
                roll_definition_id = table.Column<Guid>(type: "TEXT", nullable: false),
                save_ability = table.Column<string>(type: "TEXT", nullable: true),
                save_dc = table.Column<int>(type: "INTEGER", nullable: false),
                save_mode = table.Column<string>(type: "TEXT", nullable: false),
                scale_expression = table.Column<string>(type: "TEXT", nullable: true),
                scale_flat_bonus = table.Column<int>(type: "INTEGER", nullable: false),
                scale_repeat = table.Column<int>(type: "INTEGER", nullable: false),
                scales_with = table.Column<string>(type: "TEXT", nullable: false),
                skill = table.Column<string>(type: "TEXT", nullable: true),
                trigger_condition_name = table.Column<string>(type: "TEXT", nullable: true),
                updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                uses_spell_attack = table.Column<bool>(type: "INTEGER", nullable: false),
                uses_spellcasting_ability_modifier = table.Column<bool>(type: "INTEGER", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_roll_part", x => x.id);
                // Parts have no life of their own: deleting a definition deletes all of its parts.
                table.ForeignKey(
                    name: "FK_roll_part_roll_definition_roll_definition_id",
                    column: x => x.roll_definition_id,
                    principalTable: "roll_definition",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
            });

        // Sets the four new columns on the row with this id to level 1 and zero or empty values,
        // instead of the level 0 the column default gave it.
        migrationBuilder.UpdateData(
            table: "game_character",
            keyColumn: "id",
            keyValue: new Guid("41000000-0000-0000-0000-000000000001"),
            columns: new[] { "critical_on", "level", "proficiency_bonus_override", "spellcasting_ability" },
            values: new object[] { 0, 1, 0, "" });

        // Same values as the previous update, applied to the second keyed row.
        migrationBuilder.UpdateData(
            table: "game_character",
            keyColumn: "id",
            keyValue: new Guid("41000000-0000-0000-0000-000000000002"),
            columns: new[] { "critical_on", "level", "proficiency_bonus_override", "spellcasting_ability" },
            values: new object[] { 0, 1, 0, "" });

        // The filter limits uniqueness to rows whose deleted_utc is NULL. Two live abilities in
        // one campaign cannot share a label, but the label of a soft-deleted ability can be used
        // again.
        migrationBuilder.CreateIndex(
            name: "IX_ability_campaign_id_label",
            table: "ability",
            columns: new[] { "campaign_id", "label" },
            unique: true,
            filter: "\"deleted_utc\" IS NULL");

        // The composite index below leads with actor_id, so it cannot serve lookups by ability_id
        // alone; this index covers those, including the cascade from ability.
        migrationBuilder.CreateIndex(
            name: "IX_actor_ability_ability_id",
            table: "actor_ability",
            column: "ability_id");

        // Unlike the ability label index, this one has no deleted_utc filter, so a soft-deleted
        // row still blocks adding the same ability to the same actor again.
        migrationBuilder.CreateIndex(
            name: "IX_actor_ability_actor_id_ability_id",
            table: "actor_ability",
            columns: new[] { "actor_id", "ability_id" },
            unique: true);

        // Allows one row per skill name per actor, again with no filter, so soft-deleted rows
        // still count toward the limit.
        migrationBuilder.CreateIndex(
            name: "IX_actor_skill_actor_id_skill_name",
            table: "actor_skill",
            columns: new[] { "actor_id", "skill_name" },
            unique: true);

        // Labels are unique per actor among live definitions. SQLite treats NULLs as distinct in a
        // unique index, so definitions with no actor_id are not held to unique labels among
        // themselves.
        migrationBuilder.CreateIndex(
            name: "IX_roll_definition_actor_id_label",
            table: "roll_definition",
            columns: new[] { "actor_id", "label" },
            unique: true,
            filter: "\"deleted_utc\" IS NULL");

        // Supports fetching a definition's parts by roll_definition_id and the cascade delete from
        // roll_definition.
        migrationBuilder.CreateIndex(
            name: "IX_roll_part_roll_definition_id",
            table: "roll_part",
            column: "roll_definition_id");
    }

    /// <summary>
    /// Returns the schema to its state before Up; all data in the dropped tables and columns is
    /// lost.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // actor_ability goes before ability, since its foreign key points there.
        migrationBuilder.DropTable("actor_ability");
        migrationBuilder.DropTable("actor_skill");
        // roll_part goes before roll_definition for the same reason.
        migrationBuilder.DropTable("roll_part");

        // Dependent tables are dropped first so no remaining table still references ability or
        // roll_definition when they are removed.
        migrationBuilder.DropTable("ability");
        migrationBuilder.DropTable("roll_definition");

        // SQLite cannot drop columns in place, so each DropColumn rebuilds game_character.
        migrationBuilder.DropColumn("critical_on", "game_character");
        migrationBuilder.DropColumn("level", "game_character");
        migrationBuilder.DropColumn("proficiency_bonus_override", "game_character");
        // The two value updates made in Up need no reverse step, since the columns they wrote are
        // removed here.
        migrationBuilder.DropColumn("spellcasting_ability", "game_character");
    }
}

/*
 * Links monsters to rulesets. Up adds a nullable monster.ruleset_id column, seeds four rulesets
 * that share one parent, and backfills monsters that have no campaign. It then indexes the new
 * column and adds a foreign key to ruleset.id. Down undoes the key, the index, the seed rows and
 * the column, in that order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using GameAccountant.Data;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    [DbContext(typeof(GameDb))]
    [Migration("20260820204134_MonsterProvenance")]
    public partial class MonsterProvenance : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable so rows already in the table take null and need no default value; the
            // UPDATE below then fills only some of them.
            migrationBuilder.AddColumn<Guid>(
                name: "ruleset_id",
                table: "monster",
                type: "TEXT",
                nullable: true);

            // All four rows name the same parent_ruleset_id, carry default DateTime values for
            // created_utc and updated_utc, and leave deleted_utc null.
            migrationBuilder.InsertData(
                table: "ruleset",
                columns: new[] { "id", "created_utc", "deleted_utc", "description", "label", "origin_node_id", "parent_ruleset_id", "ruleset_url", "updated_utc", "version" },
                values: new object[,]
                {
                    { new Guid("b7000000-0000-0000-0000-000000000004"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Kobold Press's first bestiary, in its 2023 edition.", "Tome of Beasts 1 (2023 Edition)", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b7000000-0000-0000-0000-000000000002"), "https://koboldpress.com", new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "" },
                    { new Guid("b7000000-0000-0000-0000-000000000005"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Kobold Press's second bestiary.", "Tome of Beasts 2", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b7000000-0000-0000-0000-000000000002"), "https://koboldpress.com", new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "" },
                    { new Guid("b7000000-0000-0000-0000-000000000006"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Kobold Press's third bestiary.", "Tome of Beasts 3", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b7000000-0000-0000-0000-000000000002"), "https://koboldpress.com", new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "" },
                    { new Guid("b7000000-0000-0000-0000-000000000007"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Kobold Press's Creature Codex bestiary.", "Creature Codex", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b7000000-0000-0000-0000-000000000002"), "https://koboldpress.com", new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "" }
                });

            // Must run after AddColumn, since it writes ruleset_id. Only rows whose campaign_id is
            // null change. For example, a monster with no campaign gets both fixed ids, while a
            // monster already in a campaign keeps a null ruleset_id.
            migrationBuilder.Sql(
                "UPDATE monster SET campaign_id = 'C0000000-0000-0000-0000-000000000001', " +
                "ruleset_id = 'B7000000-0000-0000-0000-000000000001' WHERE campaign_id IS NULL");

            // Lets lookups of monsters by ruleset use the index, including the lookup that clears
            // ruleset_id when a ruleset is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_monster_ruleset_id",
                table: "monster",
                column: "ruleset_id");

            // SetNull means deleting a ruleset clears ruleset_id on its monsters rather than
            // deleting those monsters.
            migrationBuilder.AddForeignKey(
                name: "FK_monster_ruleset_ruleset_id",
                table: "monster",
                column: "ruleset_id",
                principalTable: "ruleset",
                principalColumn: "id",
                onDelete: ReferentialAction.SetNull);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropped first, so the index and column it depends on are no longer referenced when
            // they go.
            migrationBuilder.DropForeignKey(
                name: "FK_monster_ruleset_ruleset_id",
                table: "monster");

            migrationBuilder.DropIndex(
                name: "IX_monster_ruleset_id",
                table: "monster");

            // The foreign key is already gone here, so deleting these rows starts no referential
            // action on monster rows.
            migrationBuilder.DeleteData(
                table: "ruleset",
                keyColumn: "id",
                keyValue: new Guid("b7000000-0000-0000-0000-000000000004"));

            migrationBuilder.DeleteData(
                table: "ruleset",
                keyColumn: "id",
                keyValue: new Guid("b7000000-0000-0000-0000-000000000005"));

            migrationBuilder.DeleteData(
                table: "ruleset",
                keyColumn: "id",
                keyValue: new Guid("b7000000-0000-0000-0000-000000000006"));

            migrationBuilder.DeleteData(
                table: "ruleset",
                keyColumn: "id",
                keyValue: new Guid("b7000000-0000-0000-0000-000000000007"));

            // Dropped last, after the key and index built on it. This discards every ruleset_id
            // value, including those written by the backfill.
            migrationBuilder.DropColumn(
                name: "ruleset_id",
                table: "monster");
        }
    }
}

/*
 * Entity Framework Core migration that creates four tables: condition, counter, favored_action and
 * the actor_condition link table. Up builds each table with its primary key and foreign keys, then
 * adds the indexes, and Down drops the tables again. Each table carries created_utc, updated_utc,
 * origin_node_id and a nullable deleted_utc, and the unique label indexes skip rows whose
 * deleted_utc is set. The tables are created in an order where each referenced table already
 * exists: condition comes before actor_condition, and Down drops them in the reverse of that
 * dependency.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Migrations;
using GameAccountant.Data;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddSheetTables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Guid and DateTime values are stored in TEXT columns and numbers and bools in INTEGER
            // columns. campaign_id is nullable, so a condition row may belong to no campaign.
            migrationBuilder.CreateTable(
                name: "condition",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    category = table.Column<string>(type: "TEXT", nullable: false),
                    description = table.Column<string>(type: "TEXT", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_condition", x => x.id);
                    // No onDelete is passed, so the default ReferentialAction.NoAction applies and
                    // the database does not delete or clear conditions when their campaign row is
                    // deleted.
                    table.ForeignKey(
                        name: "FK_condition_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id");
                });

            // counter_value and counter_max_value are 64-bit long columns.
            migrationBuilder.CreateTable(
                name: "counter",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    display_tab = table.Column<string>(type: "TEXT", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    counter_max_value = table.Column<long>(type: "INTEGER", nullable: false),
                    counter_value = table.Column<long>(type: "INTEGER", nullable: false),
                    short_label = table.Column<string>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_counter", x => x.id);
                    // Cascade means deleting an actor row also deletes all of its counter rows.
                    table.ForeignKey(
                        name: "FK_counter_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // condition_name and counter_label are plain nullable text with no foreign key, so the
            // database never checks them against condition or counter labels.
            migrationBuilder.CreateTable(
                name: "favored_action",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    action_group = table.Column<string>(type: "TEXT", nullable: false),
                    kind = table.Column<string>(type: "TEXT", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    is_on_sheet = table.Column<bool>(type: "INTEGER", nullable: false),
                    ranking = table.Column<int>(type: "INTEGER", nullable: false),
                    roll_definition_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    condition_name = table.Column<string>(type: "TEXT", nullable: true),
                    counter_label = table.Column<string>(type: "TEXT", nullable: true),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_favored_action", x => x.id);
                    table.ForeignKey(
                        name: "FK_favored_action_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    // SetNull keeps the favored action when its roll definition is deleted and
                    // clears roll_definition_id instead. This only works because that column is
                    // nullable.
                    table.ForeignKey(
                        name: "FK_favored_action_roll_definition_roll_definition_id",
                        column: x => x.roll_definition_id,
                        principalTable: "roll_definition",
                        principalColumn: "id",
                        onDelete: ReferentialAction.SetNull);
                });

            // This table references both actor and condition, so it must be created after
            // condition. Both of its foreign keys cascade, so deleting either side removes the
            // link row.
            migrationBuilder.CreateTable(
                name: "actor_condition",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    condition_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_actor_condition", x => x.id);
                    table.ForeignKey(
                        name: "FK_actor_condition_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_actor_condition_condition_condition_id",
                        column: x => x.condition_id,
                        principalTable: "condition",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This unique index has no deleted_utc filter, so a soft-deleted link still holds its
            // actor and condition pair. Adding the same pair again means reviving that row,
            // because inserting a new one fails.
            migrationBuilder.CreateIndex(
                name: "IX_actor_condition_actor_id_condition_id",
                table: "actor_condition",
                columns: new[] { "actor_id", "condition_id" },
                unique: true);

            // The composite index above leads with actor_id, so it cannot serve lookups by
            // condition_id alone, such as the cascade from a deleted condition. This index covers
            // that case.
            migrationBuilder.CreateIndex(
                name: "IX_actor_condition_condition_id",
                table: "actor_condition",
                column: "condition_id");

            // Labels must be unique within a campaign only among rows where deleted_utc is NULL.
            // For example, after "Stunned" is soft-deleted, a new "Stunned" can be inserted in the
            // same campaign. Because SQL unique indexes usually treat NULLs as distinct, rows with
            // a NULL campaign_id are not held to this rule by the index.
            migrationBuilder.CreateIndex(
                name: "IX_condition_campaign_id_label",
                table: "condition",
                columns: new[] { "campaign_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // The same filtered rule applies per actor for counters. Two live counters of one
            // actor cannot share a label, but a soft-deleted one does not block its label.
            migrationBuilder.CreateIndex(
                name: "IX_counter_actor_id_label",
                table: "counter",
                columns: new[] { "actor_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // Favored action labels are likewise unique per actor, counting only rows that are not
            // soft-deleted.
            migrationBuilder.CreateIndex(
                name: "IX_favored_action_actor_id_label",
                table: "favored_action",
                columns: new[] { "actor_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            // This index lets the SetNull action on roll_definition deletion, and lookups by roll
            // definition, find matching rows without a full table scan.
            migrationBuilder.CreateIndex(
                name: "IX_favored_action_roll_definition_id",
                table: "favored_action",
                column: "roll_definition_id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // actor_condition is dropped first because it references condition. Dropping condition
            // while actor_condition still exists would break that foreign key.
            migrationBuilder.DropTable(
                name: "actor_condition");

            migrationBuilder.DropTable(
                name: "counter");

            migrationBuilder.DropTable(
                name: "favored_action");

            // condition is dropped last, once nothing created here refers to it any more.
            migrationBuilder.DropTable(
                name: "condition");
        }
    }
}

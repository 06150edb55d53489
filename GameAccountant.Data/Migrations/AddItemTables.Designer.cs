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
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<Guid>(
                name: "spellbook_id",
                table: "known_spell",
                type: "TEXT",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "magic_item",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    attunement_condition = table.Column<string>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    category = table.Column<string>(type: "TEXT", nullable: false),
                    charges = table.Column<int>(type: "INTEGER", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    is_cursed = table.Column<bool>(type: "INTEGER", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    properties = table.Column<string>(type: "TEXT", nullable: false),
                    rarity = table.Column<string>(type: "TEXT", nullable: false),
                    recharge = table.Column<string>(type: "TEXT", nullable: false),
                    requires_attunement = table.Column<bool>(type: "INTEGER", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_magic_item", x => x.id);
                    table.ForeignKey(
                        name: "FK_magic_item_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "available_item",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    armor_class_text = table.Column<string>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    category = table.Column<string>(type: "TEXT", nullable: false),
                    cost_copper = table.Column<int>(type: "INTEGER", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    damage_text = table.Column<string>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description = table.Column<string>(type: "TEXT", nullable: false),
                    kind = table.Column<string>(type: "TEXT", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    magic_item_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    mastery_name = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    properties_text = table.Column<string>(type: "TEXT", nullable: false),
                    stealth_disadvantage = table.Column<bool>(type: "INTEGER", nullable: false),
                    strength_requirement = table.Column<int>(type: "INTEGER", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    weight = table.Column<double>(type: "REAL", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_available_item", x => x.id);
                    table.ForeignKey(
                        name: "FK_available_item_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_available_item_magic_item_magic_item_id",
                        column: x => x.magic_item_id,
                        principalTable: "magic_item",
                        principalColumn: "id",
                        onDelete: ReferentialAction.SetNull);
                });

            migrationBuilder.CreateTable(
                name: "inventory_item",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    charges_remaining = table.Column<int>(type: "INTEGER", nullable: false),
                    cost_copper = table.Column<int>(type: "INTEGER", nullable: false),
                    count = table.Column<int>(type: "INTEGER", nullable: false),
                    counter_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true),
                    description = table.Column<string>(type: "TEXT", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    magic_item_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    notes = table.Column<string>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    weight = table.Column<double>(type: "REAL", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_inventory_item", x => x.id);
                    table.ForeignKey(
                        name: "FK_inventory_item_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_inventory_item_counter_counter_id",
                        column: x => x.counter_id,
                        principalTable: "counter",
                        principalColumn: "id",
                        onDelete: ReferentialAction.SetNull);
                    table.ForeignKey(
                        name: "FK_inventory_item_magic_item_magic_item_id",
                        column: x => x.magic_item_id,
                        principalTable: "magic_item",
                        principalColumn: "id",
                        onDelete: ReferentialAction.SetNull);
                });

            migrationBuilder.CreateIndex(
                name: "IX_known_spell_spellbook_id",
                table: "known_spell",
                column: "spellbook_id");

            migrationBuilder.CreateIndex(
                name: "IX_available_item_campaign_id_label",
                table: "available_item",
                columns: new[] { "campaign_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            migrationBuilder.CreateIndex(
                name: "IX_available_item_magic_item_id",
                table: "available_item",
                column: "magic_item_id");

            migrationBuilder.CreateIndex(
                name: "IX_inventory_item_actor_id_label",
                table: "inventory_item",
                columns: new[] { "actor_id", "label" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            migrationBuilder.CreateIndex(
                name: "IX_inventory_item_counter_id",
                table: "inventory_item",
                column: "counter_id");

            migrationBuilder.CreateIndex(
                name: "IX_inventory_item_magic_item_id",
                table: "inventory_item",
                column: "magic_item_id");

            migrationBuilder.CreateIndex(
                name: "IX_magic_item_campaign_id",
                table: "magic_item",
                column: "campaign_id");

            migrationBuilder.AddForeignKey(
                name: "FK_known_spell_inventory_item_spellbook_id",
                table: "known_spell",
                column: "spellbook_id",
                principalTable: "inventory_item",
                principalColumn: "id",
                onDelete: ReferentialAction.SetNull);
        }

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

using GameAccountant.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    [DbContext(typeof(GameDb))]
    [Migration("20260820203212_CampaignRulesets")]
    public partial class CampaignRulesets : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default points rows that predate rule sets at the SRD rule set inserted below; the
            // diff's empty Guid would break the foreign key. The Open5e campaign and its reset types
            // come with the Open5e rule set; their source_id arrives with PourProvenance.
            migrationBuilder.AddColumn<Guid>(
                name: "ruleset_id",
                table: "campaign",
                type: "TEXT",
                nullable: false,
                defaultValue: new Guid("b7000000-0000-0000-0000-000000000001"));

            // parent_ruleset_id has no delete action, so while foreign keys are enforced a rule
            // set that is still another rule set's parent can't be deleted.
            migrationBuilder.CreateTable(
                name: "ruleset",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    parent_ruleset_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    version = table.Column<string>(type: "TEXT", nullable: false),
                    description = table.Column<string>(type: "TEXT", nullable: false),
                    ruleset_url = table.Column<string>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ruleset", x => x.id);
                    table.ForeignKey(
                        name: "FK_ruleset_ruleset_parent_ruleset_id",
                        column: x => x.parent_ruleset_id,
                        principalTable: "ruleset",
                        principalColumn: "id");
                });

            // The four campaigns InitialCreate seeded already got the SRD id from the column
            // default; these updates set that same value explicitly.
            migrationBuilder.UpdateData(
                table: "campaign",
                keyColumn: "id",
                keyValue: new Guid("c0000000-0000-0000-0000-000000000001"),
                column: "ruleset_id",
                value: new Guid("b7000000-0000-0000-0000-000000000001"));

            migrationBuilder.UpdateData(
                table: "campaign",
                keyColumn: "id",
                keyValue: new Guid("c0000000-0000-0000-0000-000000000002"),
                column: "ruleset_id",
                value: new Guid("b7000000-0000-0000-0000-000000000001"));

            migrationBuilder.UpdateData(
                table: "campaign",
                keyColumn: "id",
                keyValue: new Guid("c0000000-0000-0000-0000-000000000003"),
                column: "ruleset_id",
                value: new Guid("b7000000-0000-0000-0000-000000000001"));

            migrationBuilder.UpdateData(
                table: "campaign",
                keyColumn: "id",
                keyValue: new Guid("c0000000-0000-0000-0000-000000000004"),
                column: "ruleset_id",
                value: new Guid("b7000000-0000-0000-0000-000000000001"));

            // This migration has a target model, so these inserts take their column types from it
            // and name none. SRD is listed before Open5e, whose parent_ruleset_id points at it.
            migrationBuilder.InsertData(
                table: "ruleset",
                columns: new[] { "id", "created_utc", "deleted_utc", "description", "label", "origin_node_id", "parent_ruleset_id", "ruleset_url", "updated_utc", "version" },
                values: new object[,]
                {
                    { new Guid("b7000000-0000-0000-0000-000000000001"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "The System Reference Document 5.2.1 - the material this app ships.", "SRD", new Guid("00000000-0000-0000-0000-000000000000"), null, "https://www.dndbeyond.com/srd", new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "5.2.1" },
                    { new Guid("b7000000-0000-0000-0000-000000000003"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "The table's own material, minted rather than copied.", "HomeBrew", new Guid("00000000-0000-0000-0000-000000000000"), null, "", new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "" },
                    { new Guid("b7000000-0000-0000-0000-000000000002"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "open5e.com's library - a superset of the SRD 5.2.1, an alternative source for a new campaign.", "Open5e", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b7000000-0000-0000-0000-000000000001"), "https://open5e.com", new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), "" }
                });

            // The campaign label index from InitialCreate is unique among live rows, so this
            // insert fails if a live campaign is already labelled Open5e. Its ruleset_id names the
            // Open5e row inserted above.
            migrationBuilder.InsertData(
                table: "campaign",
                columns: new[] { "id", "calendar_id", "created_utc", "deleted_utc", "description", "game_location", "game_time", "is_baseline", "label", "origin_node_id", "ruleset_id", "updated_utc", "year_offset" },
                values: new object[] { new Guid("c0000000-0000-0000-0000-000000000005"), null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "open5e.com's library as a source: a superset of the SRD 5.2.1, transcribed into a campaign founded from it.", "", 0L, true, "Open5e", new Guid("00000000-0000-0000-0000-000000000000"), new Guid("b7000000-0000-0000-0000-000000000002"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 0 });

            // These rows reference the campaign inserted just above. Long Rest resets on a long
            // rest only, Short or Long Rest on either, and Dawn on neither but at daily_at_hour 6.
            migrationBuilder.InsertData(
                table: "counter_reset_type",
                columns: new[] { "id", "campaign_id", "created_utc", "daily_at_hour", "deleted_utc", "description", "label", "origin_node_id", "reset_on_long", "reset_on_short", "updated_utc" },
                values: new object[,]
                {
                    { new Guid("b2000000-0000-0000-0000-000000000004"), new Guid("c0000000-0000-0000-0000-000000000005"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, null, "Refills when its keeper finishes a long rest.", "Long Rest", new Guid("00000000-0000-0000-0000-000000000000"), true, false, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b2000000-0000-0000-0000-000000000005"), new Guid("c0000000-0000-0000-0000-000000000005"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, null, "Refills when its keeper finishes a short or long rest.", "Short or Long Rest", new Guid("00000000-0000-0000-0000-000000000000"), true, true, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) },
                    { new Guid("b2000000-0000-0000-0000-000000000006"), new Guid("c0000000-0000-0000-0000-000000000005"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 6, null, "Refills daily at dawn.", "Dawn", new Guid("00000000-0000-0000-0000-000000000000"), false, false, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified) }
                });

            migrationBuilder.CreateIndex(
                name: "IX_campaign_ruleset_id",
                table: "campaign",
                column: "ruleset_id");

            // Created after the seed rows, so those rows must already have distinct labels or
            // index creation fails. A soft-deleted rule set frees its label.
            migrationBuilder.CreateIndex(
                name: "IX_ruleset_label",
                table: "ruleset",
                column: "label",
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            migrationBuilder.CreateIndex(
                name: "IX_ruleset_parent_ruleset_id",
                table: "ruleset",
                column: "parent_ruleset_id");

            // SQLite can't add a foreign key to an existing table, so campaign is rebuilt from the
            // target model here. It comes last, once every ruleset_id names an existing row.
            // Restrict then blocks deleting a rule set any campaign still uses, soft-deleted
            // campaigns included.
            migrationBuilder.AddForeignKey(
                name: "FK_campaign_ruleset_ruleset_id",
                table: "campaign",
                column: "ruleset_id",
                principalTable: "ruleset",
                principalColumn: "id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down undoes Up in reverse: the foreign key goes before the ruleset table it points
            // at, and the seeded reset types before their campaign.
            migrationBuilder.DropForeignKey(
                name: "FK_campaign_ruleset_ruleset_id",
                table: "campaign");

            migrationBuilder.DropIndex(
                name: "IX_campaign_ruleset_id",
                table: "campaign");

            migrationBuilder.DeleteData(
                table: "counter_reset_type",
                keyColumn: "id",
                keyValues: new object[]
                {
                    new Guid("b2000000-0000-0000-0000-000000000004"),
                    new Guid("b2000000-0000-0000-0000-000000000005"),
                    new Guid("b2000000-0000-0000-0000-000000000006")
                });

            migrationBuilder.DeleteData(
                table: "campaign",
                keyColumn: "id",
                keyValue: new Guid("c0000000-0000-0000-0000-000000000005"));

            migrationBuilder.DropTable(
                name: "ruleset");

            // Dropping the column discards every campaign's rule set; running Up again gives all
            // existing rows the SRD id.
            migrationBuilder.DropColumn(
                name: "ruleset_id",
                table: "campaign");
        }
    }
}

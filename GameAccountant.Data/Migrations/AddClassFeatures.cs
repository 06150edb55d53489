using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260827000005_AddClassFeatures")]
    public partial class AddClassFeatures : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Guids and timestamps are stored as TEXT; rows are soft-deleted by setting
            // deleted_utc.
            migrationBuilder.CreateTable(
                name: "class_feature",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    actor_class_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    level = table.Column<int>(type: "INTEGER", nullable: false),
                    description_md = table.Column<string>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_class_feature", x => x.id);
                    // Hard-deleting an actor_class row also removes all of its features.
                    table.ForeignKey(
                        name: "FK_class_feature_actor_class_actor_class_id",
                        column: x => x.actor_class_id,
                        principalTable: "actor_class",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    // No delete action is given, so while foreign keys are enforced a campaign
                    // cannot be hard-deleted while features still reference it.
                    table.ForeignKey(
                        name: "FK_class_feature_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id");
                });

            // Uniqueness covers only rows whose deleted_utc is null, so a soft-deleted feature
            // does not block re-adding the same label at the same level for that class.
            migrationBuilder.CreateIndex(
                name: "IX_class_feature_actor_class_id_label_level",
                table: "class_feature",
                columns: new[] { "actor_class_id", "label", "level" },
                unique: true,
                filter: "\"deleted_utc\" IS NULL");

            migrationBuilder.CreateIndex(
                name: "IX_class_feature_campaign_id",
                table: "class_feature",
                column: "campaign_id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and foreign keys, so they need no
            // separate drop.
            migrationBuilder.DropTable(
                name: "class_feature");
        }
    }
}

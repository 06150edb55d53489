/*
 * Extends the schema in two steps: Up adds a nullable text column scale_lookup_label to roll_part,
 * then creates the actor_values table with its keys and indexes. Down undoes both steps in reverse
 * order. Identifiers and timestamps are stored in TEXT columns, and the lookup numbers in INTEGER
 * columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260826224924_AddActorValues")]
    public partial class AddActorValues : Migration
    {
        public AddActorValues()
        {
        }

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // scale_lookup_label serves the actor-value lookup scaling, so it comes with actor_values.
            migrationBuilder.AddColumn<string>(
                name: "scale_lookup_label",
                table: "roll_part",
                type: "TEXT",
                nullable: true);

            // actor_id is nullable, so a row may belong to a campaign without any actor. The
            // schema does not enforce any ordering between min_lookup, max_lookup and
            // lookup_value.
            migrationBuilder.CreateTable(
                name: "actor_values",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    actor_id = table.Column<Guid>(type: "TEXT", nullable: true),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    min_lookup = table.Column<int>(type: "INTEGER", nullable: false),
                    max_lookup = table.Column<int>(type: "INTEGER", nullable: false),
                    lookup_value = table.Column<int>(type: "INTEGER", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_actor_values", x => x.id);
                    // Deleting an actor also deletes its actor_values rows; rows whose actor_id is
                    // null are not touched by this key.
                    table.ForeignKey(
                        name: "FK_actor_values_actor_actor_id",
                        column: x => x.actor_id,
                        principalTable: "actor",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    // Restrict blocks deleting a campaign while any actor_values row still
                    // references it.
                    table.ForeignKey(
                        name: "FK_actor_values_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexes actor_id on its own, which serves lookups by actor and the cascade from
            // actor deletes.
            migrationBuilder.CreateIndex(
                name: "IX_actor_values_actor_id",
                table: "actor_values",
                column: "actor_id");

            // Not unique, so the schema allows duplicate labels for the same campaign and actor;
            // queries must filter by campaign_id first to use this index.
            migrationBuilder.CreateIndex(
                name: "IX_actor_values_campaign_id_actor_id_label",
                table: "actor_values",
                columns: new[] { "campaign_id", "actor_id", "label" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its keys and indexes.
            migrationBuilder.DropTable(
                name: "actor_values");

            // Any labels stored in this column are lost on rollback.
            migrationBuilder.DropColumn(
                name: "scale_lookup_label",
                table: "roll_part");
        }
    }
}

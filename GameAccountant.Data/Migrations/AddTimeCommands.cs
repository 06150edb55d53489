using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <summary>
    /// Migration that added time commands support.
    /// </summary>
    [DbContext(typeof(GameDb))]
    [Migration("20260827000006_AddTimeCommands")]
    public partial class AddTimeCommands : Migration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddTimeCommands"/> class.
        /// </summary>
        public AddTimeCommands()
        {
        }

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // day_change, hour_change and minute_change are each nullable on their own, so the
            // schema accepts a row with any of them, or all three, unset; label is required.
            migrationBuilder.CreateTable(
                name: "time_adjustment_command",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "TEXT", nullable: false),
                    campaign_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    day_change = table.Column<int>(type: "INTEGER", nullable: true),
                    hour_change = table.Column<int>(type: "INTEGER", nullable: true),
                    minute_change = table.Column<int>(type: "INTEGER", nullable: true),
                    label = table.Column<string>(type: "TEXT", nullable: false),
                    created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                    origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_time_adjustment_command", x => x.id);
                    // Hard-deleting a campaign deletes its time commands too; setting deleted_utc
                    // is only an update and leaves them in place.
                    table.ForeignKey(
                        name: "FK_time_adjustment_command_campaign_campaign_id",
                        column: x => x.campaign_id,
                        principalTable: "campaign",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // SQLite doesn't index a foreign key column on its own; this index serves per-campaign
            // lookups and the cascade above.
            migrationBuilder.CreateIndex(
                name: "IX_time_adjustment_command_campaign_id",
                table: "time_adjustment_command",
                column: "campaign_id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "time_adjustment_command");
        }
    }
}

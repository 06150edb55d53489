namespace GameAccountant.Data.Migrations;

using GameAccountant.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

[DbContext(typeof(GameDb))]
[Migration("20260827000007_AddVendorTable")]
public partial class AddVendorTable : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.CreateTable(
            name: "vendor",
            columns: table => new
            {
                id = table.Column<Guid>(type: "TEXT", nullable: false),
                actor_id = table.Column<Guid>(type: "TEXT", nullable: false),
                label = table.Column<string>(type: "TEXT", nullable: false),
                location = table.Column<string>(type: "TEXT", nullable: false),
                created_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                updated_utc = table.Column<DateTime>(type: "TEXT", nullable: false),
                origin_node_id = table.Column<Guid>(type: "TEXT", nullable: false),
                deleted_utc = table.Column<DateTime>(type: "TEXT", nullable: true)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_vendor", x => x.id);
                // Hard-deleting an actor deletes its vendor rows, soft-deleted ones included.
                table.ForeignKey(
                    name: "FK_vendor_actor_actor_id",
                    column: x => x.actor_id,
                    principalTable: "actor",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
            });

        // At most one live vendor per actor: a row with deleted_utc set drops out of the index, so
        // an actor can get a new vendor once its old one is soft-deleted. The filter text must
        // match the model's HasFilter.
        migrationBuilder.CreateIndex(
            name: "IX_vendor_actor_id",
            table: "vendor",
            column: "actor_id",
            unique: true,
            filter: "\"deleted_utc\" IS NULL");
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable(
            name: "vendor");
    }
}

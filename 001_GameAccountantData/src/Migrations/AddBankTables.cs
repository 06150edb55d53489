using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddBankTables : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolls back this migration by dropping its three tables, and every row stored in them
            // is lost too.
            migrationBuilder.DropTable(
                name: "bank_asset");

            migrationBuilder.DropTable(
                name: "bank_transaction");

            migrationBuilder.DropTable(
                name: "monetary_item");
        }
    }
}

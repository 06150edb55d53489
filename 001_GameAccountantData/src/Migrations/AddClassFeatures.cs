using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddClassFeatures : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}

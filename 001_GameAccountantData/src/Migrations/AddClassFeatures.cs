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
        }
    }
}

/*
 * Gives the partial EF Core migration class an explicit public parameterless constructor that does
 * no work of its own.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    public partial class AddBankTables : Migration
    {
        public AddBankTables()
        {
        }
    }
}

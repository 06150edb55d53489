#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddCharacterDetails : Migration
    {
    }
}

#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using GameAccountant.Data;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace GameAccountant.Data.Migrations
{
    [DbContext(typeof(GameDb))]
    [Migration("20260821004947_PourProvenance")]
    public partial class PourProvenance : Migration
    {
    }
}

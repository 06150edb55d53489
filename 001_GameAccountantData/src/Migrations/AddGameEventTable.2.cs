using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using GameAccountant.Data;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    [DbContext(typeof(GameDb))]
    [Migration("20260819004617_AddGameEventTable")]
    public partial class AddGameEventTable : Migration
    {
    }
}

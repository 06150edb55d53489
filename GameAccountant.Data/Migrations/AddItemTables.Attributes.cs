using GameAccountant.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    [DbContext(typeof(GameDb))]
    [Migration("20260819001716_AddItemTables")]
    public partial class AddItemTables : Migration
    {
    }
}

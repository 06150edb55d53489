using Microsoft.EntityFrameworkCore.Migrations;
using GameAccountant.Data;

namespace GameAccountant.Data.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(GameDb))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20260819235404_AddSubclasses")]
    public partial class AddSubclasses : Migration
    {
    }
}

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace GameAccountant.Data.Migrations;

[DbContext(typeof(GameDb))]
[Migration("20260819010040_AddCounterResetTypes")]
public partial class AddCounterResetTypes : Migration
{
}

namespace GameAccountant.Data.Migrations;

using GameAccountant.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

[DbContext(typeof(GameDb))]
[Migration("20260827000007_AddVendorTable")]
public partial class AddVendorTable : Migration
{
}

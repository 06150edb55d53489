using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace GameAccountant.Data.Migrations;

public partial class AddReferenceContent : Migration
{
}

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using GameAccountant.Data;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    [DbContext(typeof(GameDb))]
    [Migration("20260819020753_AddEncounterTurns")]
    public partial class AddEncounterTurns : Migration
    {
    }
}

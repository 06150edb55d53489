using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    public partial class EncounterActorHidden : Migration
    {
    }
}

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(GameDb))]
    [Migration("20260826224924_AddActorValues")]
    public partial class AddActorValues : Migration
    {
        /// <summary>
        /// EF Core creates migrations by reflection, so this public parameterless constructor must
        /// stay.
        /// </summary>
        public AddActorValues()
        {
        }
    }
}

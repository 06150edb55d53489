using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <summary>
    /// Migration that added time commands support.
    /// </summary>
    [DbContext(typeof(GameDb))]
    [Migration("20260827000006_AddTimeCommands")]
    public partial class AddTimeCommands : Migration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddTimeCommands"/> class.
        /// </summary>
        public AddTimeCommands()
        {
        }
    }
}

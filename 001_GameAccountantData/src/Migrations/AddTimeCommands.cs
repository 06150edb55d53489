using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    /// <summary>
    /// Migration that added time commands support.
    /// </summary>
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

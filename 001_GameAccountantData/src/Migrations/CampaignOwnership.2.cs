using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    [DbContext(typeof(GameDb))]
    [Migration("20260820193111_CampaignOwnership")]
    public partial class CampaignOwnership : Migration
    {
    }
}

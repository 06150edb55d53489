using GameAccountant.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GameAccountant.Data.Migrations
{
    [DbContext(typeof(GameDb))]
    [Migration("20260820203212_CampaignRulesets")]
    public partial class CampaignRulesets : Migration
    {
    }
}

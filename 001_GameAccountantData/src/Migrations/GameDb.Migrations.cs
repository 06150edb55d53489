using Microsoft.EntityFrameworkCore.Infrastructure;

namespace GameAccountant.Data.Migrations;

internal partial class GameDbModelSnapshot : ModelSnapshot {
}

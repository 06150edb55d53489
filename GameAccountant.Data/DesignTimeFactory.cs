using Microsoft.EntityFrameworkCore.Design;

namespace GameAccountant.Data;

/// <summary>EF CLI tools factory: opens a context on a design-time SQLite store.</summary>
public class DesignTimeFactory : IDesignTimeDbContextFactory<GameDb>
{
    public GameDb CreateDbContext(string[] args)
    {
        // Used only by the EF tools; the relative path puts design.db in the tool's working
        // directory.
        return new GameDb(SaveFile.Options("Data Source=design.db"));
    }
}

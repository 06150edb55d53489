using GameAccountant.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Tests.Data;

/// <summary>
/// A fresh save on its own SQLite file in a temp folder, opened the way the program opens one
/// (same provider options, a node id and a clock of its own). The schema comes from EnsureCreated
/// until the migrations land.
/// </summary>
internal sealed class TestSave : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ga-data-").FullName;

    public GameDb Db { get; }

    public TestSave()
    {
        Db = Open();
        Db.Database.EnsureCreated();
    }

    /// <summary>A second context on the same file, to read back what was saved, not what is tracked.</summary>
    public GameDb Open() => new(new DbContextOptionsBuilder<GameDb>().UseSqlite($"Data Source={Path.Combine(_folder, "gameaccountant.db")}").Options)
    {
        NodeId = NodeId,
        Clock = Db?.Clock ?? new(),
    };

    public Guid NodeId { get; } = Guid.CreateVersion7();

    public void Dispose()
    {
        Db.Dispose();
        // Pooled connections would keep the file open and the folder undeletable.
        SqliteConnection.ClearAllPools();
        Directory.Delete(_folder, recursive: true);
    }
}

using GameAccountant.Data;
using GameAccountant.Data.Sync;
using GameAccountant.Domain;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Tests.Data;

/// <summary>
/// A fresh save on its own SQLite file in a temp folder, opened the way the program opens one
/// (same provider options, a node id and a clock of its own). The schema comes from Migrate, as
/// SaveFile.Open gets it.
/// </summary>
internal sealed class TestSave : IDisposable
{
    private readonly SyncClock _clock;

    public string Folder { get; } = Directory.CreateTempSubdirectory("ga-data-").FullName;

    public GameDb Db { get; }

    public TestSave(SyncClock? clock = null)
    {
        _clock = clock ?? new();
        Db = Open();
        Db.Database.Migrate();
    }

    /// <summary>Another context on the same file and clock, to read back what was saved rather than what is tracked.</summary>
    public GameDb Open() => new(SaveFile.Options($"Data Source={Path.Combine(Folder, SaveFile.FileName)}"))
    {
        NodeId = NodeId,
        Clock = _clock,
    };

    public Guid NodeId { get; } = Guid.CreateVersion7();

    /// <summary>A player character in the Sunday campaign (the seeded one with a calendar).</summary>
    public Actor Character(string label)
    {
        var actor = new Actor { Id = Guid.CreateVersion7(), ActorTypeId = ActorType.PlayerCharacterId, CampaignId = Campaign.SundayId, Label = label, HpMax = 20 };
        Db.Actors.Add(actor);
        Db.GameCharacters.Add(new GameCharacter { Id = Guid.CreateVersion7(), ActorId = actor.Id, FullName = label, ArmorClass = 14 });
        Db.SaveChanges();
        return actor;
    }

    /// <summary>Coins of one kind straight into a purse, as a test's starting balance.</summary>
    public void Purse(Guid actorId, Guid coinId, int quantity)
    {
        BankLedger.HoldingFor(Db, actorId, coinId).Quantity += quantity;
        Db.SaveChanges();
    }

    public void Dispose()
    {
        Db.Dispose();
        // Pooled connections would keep the file open and the folder undeletable.
        SqliteConnection.ClearAllPools();
        Directory.Delete(Folder, recursive: true);
    }
}

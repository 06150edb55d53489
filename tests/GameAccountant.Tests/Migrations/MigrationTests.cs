using GameAccountant.Data;
using GameAccountant.Domain;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace GameAccountant.Tests.Migrations;

/// <summary>
/// The migration chain is the only way a save gets its schema (<see cref="SaveFile.Open"/> runs
/// Migrate), so it must build today's model from nothing and from any older save.
/// </summary>
// XDG_DATA_HOME, where SaveFile keeps the save, is one for the whole process: tests that move it
// take turns.
[Collection("Save folder")]
public sealed class MigrationTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ga-migrations-").FullName;

    private GameDb Open(string name) => new(SaveFile.Options($"Data Source={Path.Combine(_folder, name)}"));

    /// <summary>
    /// Every migration applies in turn on a fresh file, and the result is the schema and seed rows
    /// that EnsureCreated makes from the same model, with no model change left pending.
    /// </summary>
    [Fact]
    public void Migrate_on_a_fresh_file_gives_what_EnsureCreated_gives()
    {
        using (var db = Open("migrated.db"))
        {
            var migrator = db.GetService<IMigrator>();
            // One at a time, so a failure names the migration that broke.
            foreach (var id in db.Database.GetMigrations())
            {
                var step = Record.Exception(() => migrator.Migrate(id));
                Assert.True(step is null, $"{id}: {step}");
            }

            Assert.False(db.Database.HasPendingModelChanges());
            // EF throws here when the snapshot and the model disagree, even in seed data only.
            db.Database.Migrate();
        }
        using (var db = Open("created.db"))
            db.Database.EnsureCreated();
        SqliteConnection.ClearAllPools();

        var created = Describe("created.db");
        Assert.Equal(44, created.Keys.Count(key => key.EndsWith(" columns")));
        Assert.Equal(created, Describe("migrated.db"));
    }

    /// <summary>
    /// A save left at an early migration, with a row of its own, reaches the latest schema and
    /// keeps the row, given the SRD campaign where the later NOT NULL campaign_id needs one.
    /// </summary>
    [Fact]
    public void A_save_at_AddSpellTables_migrates_to_the_end_and_keeps_its_row()
    {
        var id = Guid.CreateVersion7();
        using (var db = Open("old.db"))
        {
            db.GetService<IMigrator>().Migrate("20260819000406_AddSpellTables");
            // The actor columns as they stood then: no campaign yet, as on saves of that age.
            db.Database.ExecuteSql($@"INSERT INTO actor (id, actor_type_id, campaign_id, created_utc, damage, deleted_utc,
                description, hp_max, is_active, is_template, label, origin_node_id, updated_utc)
                VALUES ({id}, {ActorType.PlayerCharacterId}, NULL, {DateTime.UtcNow}, 3, NULL,
                '', 30, 1, 0, 'Old Timer', {Guid.Empty}, {DateTime.UtcNow})");
        }

        using (var db = Open("old.db"))
        {
            db.Database.Migrate();
            Assert.Empty(db.Database.GetPendingMigrations());
            var actor = db.Actors.Single(a => a.Id == id);
            Assert.Equal(("Old Timer", 30, 3), (actor.Label, actor.HpMax, actor.Damage));
            Assert.Equal(Campaign.SrdId, actor.CampaignId);
        }
    }

    /// <summary>
    /// The program's start: on an empty data folder Open creates the save, the node id file and
    /// the reference content; a second Open reuses all three rather than minting or seeding again.
    /// </summary>
    [Fact]
    public void SaveFile_Open_creates_the_save_once_and_reuses_it()
    {
        // SaveFile lives under the local application-data folder, which follows XDG_DATA_HOME on Linux.
        var before = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _folder);
        try
        {
            Assert.StartsWith(_folder, SaveFile.Directory);
            Guid node;
            int spells;
            using (var db = SaveFile.Open())
            {
                node = db.NodeId;
                spells = db.Spells.Count();
                Assert.True(File.Exists(Path.Combine(SaveFile.Directory, SaveFile.FileName)));
                Assert.Equal(node.ToString(), File.ReadAllText(Path.Combine(SaveFile.Directory, "node.id")));
                Assert.NotEqual(0, spells);
                Assert.NotEmpty(db.MagicItems);
                Assert.NotEmpty(db.TimeAdjustmentCommands);
            }

            using (var db = SaveFile.Open())
            {
                Assert.Equal(node, db.NodeId);
                Assert.Equal(spells, db.Spells.Count());
                Assert.Empty(db.Database.GetPendingMigrations());
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", before);
        }
    }

    /// <summary>
    /// A file's tables, each as its columns (name, type, NOT NULL, key), foreign keys, index SQL
    /// (partial filters included) and rows. Columns and row values are in name order: a SQLite
    /// table rebuild may reorder columns, and that is no difference. Column defaults are left out,
    /// since a column added to a table with rows needs one that a created table doesn't have.
    /// </summary>
    private Dictionary<string, List<string>> Describe(string name)
    {
        using var connection = new SqliteConnection($"Data Source={Path.Combine(_folder, name)}");
        connection.Open();
        List<string> Query(string sql)
        {
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            using var reader = command.ExecuteReader();
            var rows = new List<string>();
            while (reader.Read())
                rows.Add(string.Join(" | ", Enumerable.Range(0, reader.FieldCount)
                    .Select(i => reader.IsDBNull(i) ? "NULL" : Convert.ToString(reader.GetValue(i)))));
            return rows;
        }

        var tables = new Dictionary<string, List<string>>();
        // EF's own history and lock tables are not part of the model.
        foreach (var table in Query("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE '__EF%' AND name NOT LIKE 'sqlite_%'"))
        {
            var columns = Query($"SELECT name FROM pragma_table_info('{table}') ORDER BY name");
            tables[table + " columns"] = Query($"SELECT name, type, \"notnull\", pk FROM pragma_table_info('{table}') ORDER BY name");
            tables[table + " keys"] = Query($"SELECT \"table\", \"from\", \"to\", on_delete FROM pragma_foreign_key_list('{table}') ORDER BY \"from\"");
            tables[table + " indexes"] = Query($"SELECT sql FROM sqlite_master WHERE type = 'index' AND tbl_name = '{table}' AND sql IS NOT NULL ORDER BY name");
            tables[table + " rows"] = Query($"SELECT {string.Join(", ", columns.Select(c => $"\"{c}\""))} FROM \"{table}\" ORDER BY 1");
        }
        return tables;
    }

    public void Dispose()
    {
        // Pooled connections would keep the files open and the folder undeletable.
        SqliteConnection.ClearAllPools();
        Directory.Delete(_folder, recursive: true);
    }
}

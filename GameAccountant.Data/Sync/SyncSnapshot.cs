namespace GameAccountant.Data.Sync;

using System.Data.Common;
using System.Globalization;
using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.Sqlite;

/// <summary>
/// The rows of one replicated table in a snapshot.
/// </summary>
public sealed class TableSnapshot
{
    /// <summary>Rows keyed by column name.</summary>
    public List<Dictionary<string, object?>> Rows { get; init; } = new();
}

/// <summary>
/// Reads the replicated tables through a <see cref="GameDb"/>.
/// </summary>
/// <remarks>
/// Reads use ADO.NET against the underlying connection rather than EF's change
/// tracker.
/// </remarks>
public static class SyncSnapshot
{
    /// <summary>
    /// Table names of the replicated rows, distinct and sorted.
    /// </summary>
    public static IReadOnlyList<string> ReplicatedTables(GameDb db)
    {
        // Several entity types can map to one table, hence Distinct. Ordinal ordering gives every
        // node the same table order regardless of culture.
        var names = new List<string>();
        names.AddRange(db.SyncedEntityTypes
            .Select(t => t.GetTableName()!)
            .Distinct()
            .OrderBy(n => n, StringComparer.Ordinal));
        return names.AsReadOnly();
    }

    /// <summary>
    /// Column names on replicated rows whose values accumulate under synchronization
    /// (<see cref="MonotonicAttribute"/>), keyed by table.
    /// </summary>
    public static IReadOnlyDictionary<string, HashSet<string>> MonotonicColumns(GameDb db)
    {
        Dictionary<string, HashSet<string>> columns = new();
        foreach (var entityType in db.SyncedEntityTypes)
        {
            var table = entityType.GetTableName();
            if (table is null)
            {
                continue;
            }

            foreach (var property in entityType.GetProperties())
            {
                // Only properties backed by a CLR property can carry the attribute, so shadow
                // properties are never treated as monotonic.
                if (property.PropertyInfo?.GetCustomAttributes(typeof(MonotonicAttribute), inherit: true).Length > 0
                    && property.GetColumnName() is { } column)
                {
                    if (!columns.TryGetValue(table, out var set))
                    {
                        set = new HashSet<string>(StringComparer.Ordinal);
                        columns[table] = set;
                    }
                    set.Add(column);
                }
            }
        }
        return columns;
    }

    /// <summary>
    /// Seeds the local logical clock from the newest stored change stamp, so
    /// new rows are not stamped earlier than the rows already present.
    /// </summary>
    public static void SeedClock(GameDb db)
    {
        var connection = db.Database.GetDbConnection();
        if (connection.State != System.Data.ConnectionState.Open)
        {
            connection.Open();
        }

        foreach (var table in ReplicatedTables(db))
        {
            using var command = connection.CreateCommand();
            // The table name comes from the model, not from input, which is why it is interpolated
            // into the query. MAX returns NULL on an empty table, and that case is skipped below.
            command.CommandText = $"SELECT MAX(\"updated_utc\") FROM \"{table}\"";
            var value = command.ExecuteScalar();
            // RoundtripKind keeps the stored UTC kind. A value that cannot be parsed is skipped
            // and does not advance the clock.
            if (value is not null && value is not System.DBNull && System.DateTime.TryParse(System.Convert.ToString(value), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var stamp))
            {
                db.Clock.Observe(stamp);
            }
        }
    }

    /// <summary>
    /// Reads the replicated tables and their change stamps into a comparable
    /// snapshot.
    /// </summary>
    public static Dictionary<string, TableSnapshot> Read(GameDb db)
    {
        // If the context's connection is already open, it is reused and left open.
        var connection = db.Database.GetDbConnection();
        if (connection.State != System.Data.ConnectionState.Open)
        {
            connection.Open();
        }

        var snapshot = new Dictionary<string, TableSnapshot>();

        // One transaction across every table, so a concurrent writer can't
        // commit between reading one table and the next.
        using var read = connection.BeginTransaction();

        foreach (var table in ReplicatedTables(db))
        {
            var tableSnapshot = new TableSnapshot();
            using var command = connection.CreateCommand();
            // Every command has to join the transaction, or its reads would fall outside the
            // single consistent pass.
            command.Transaction = read;
            command.CommandText = $"SELECT * FROM \"{table}\"";
            using var reader = command.ExecuteReader();
            while (reader.Read())
            {
                var row = new Dictionary<string, object?>();
                for (var i = 0; i < reader.FieldCount; i++)
                {
                    // DBNull becomes null, so a missing value compares the same way whichever node
                    // produced the snapshot.
                    row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                }
                tableSnapshot.Rows.Add(row);
            }
            snapshot[table] = tableSnapshot;
        }

        // Nothing was written, so committing only releases the read transaction.
        read.Commit();
        return snapshot;
    }
}

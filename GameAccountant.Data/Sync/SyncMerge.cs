using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data.Sync;

/// <summary>
/// Folds the other copy's rows into this one.
///
/// <para>One row wins whole. The exception is the balance-like columns in <see cref="SyncSnapshot.MonotonicColumns"/>.
/// Those keep the larger value across both copies, so neither side's credit is ever dropped.</para>
/// </summary>
public static class SyncMerge
{
    /// <param name="incoming">Table name → rows, as read from the other copy.</param>
    public static MergeResult Apply(GameDb db, Dictionary<string, JsonElement> incoming)
    {
        ArgumentNullException.ThrowIfNull(db);

        // The raw commands share EF's connection and the transaction needs it open, so it is
        // opened here only when EF has not done so.
        DbConnection connection = db.Database.GetDbConnection();
        if (connection.State != ConnectionState.Open)
        {
            connection.Open();
        }

        IReadOnlyList<string> tables = SyncSnapshot.ReplicatedTables(db);
        IReadOnlyDictionary<string, HashSet<string>> monotonic = SyncSnapshot.MonotonicColumns(db);

        int inserted = 0;
        int updated = 0;
        int ignored = 0;

        using DbTransaction transaction = connection.BeginTransaction();
        try
        {
            // Merge order is not guaranteed to respect parent order, so relax the FK constraint for the
            // duration of this transaction and let the commit do the check.
            Execute(connection, transaction, "PRAGMA defer_foreign_keys = ON");

            // Tables come from this copy's list, not the incoming keys, so extra incoming tables
            // are ignored and every table name in SQL text comes from this side.
            foreach (string table in tables)
            {
                if (!incoming.TryGetValue(table, out JsonElement rows))
                {
                    continue; // the other copy did not send this table
                }

                // A table without monotone columns gets an empty set, so the whole-row rule
                // applies unchanged.
                MergeTable(connection, transaction, table, rows, monotonic.GetValueOrDefault(table, new HashSet<string>()), db.Clock, ref inserted, ref updated, ref ignored);
            }

            // With foreign keys deferred, a violation is reported by Commit, and the catch below
            // then rolls everything back.
            transaction.Commit();
        }
        catch
        {
            transaction.Rollback();
            throw;
        }

        // The merge wrote through raw SQL, so any entities EF was tracking could hold stale
        // values; clearing makes later queries read fresh rows.
        db.ChangeTracker.Clear();
        return new MergeResult(inserted, updated, ignored);
    }

    private static void MergeTable(
        DbConnection connection,
        DbTransaction transaction,
        string table,
        JsonElement rows,
        HashSet<string> monotonic,
        SyncClock clock,
        ref int inserted,
        ref int updated,
        ref int ignored)
    {
        // A table sent as anything but a JSON array is skipped and counts toward no total.
        if (rows.ValueKind != JsonValueKind.Array)
        {
            return;
        }

        // Read once per table; every incoming row of the table is filtered against it.
        HashSet<string> columns = ReadColumns(connection, transaction, table);

        foreach (JsonElement element in rows.EnumerateArray())
        {
            Dictionary<string, object?> row = ReadRow(element, columns);
            // Rows with a missing or null id cannot be matched and are skipped without being
            // counted.
            if (!row.TryGetValue("id", out object? id) || id is null)
            {
                continue;
            }

            string? theirStamp = row.GetValueOrDefault("updated_utc")?.ToString();
            string? theirOrigin = row.GetValueOrDefault("origin_node_id")?.ToString();

            // Absorb theirs even when theirs loses — otherwise this copy's next own change can stamp
            // *below* their work and quietly lose it to a third copy.
            clock.Observe(ParseStamp(theirStamp));

            (string? localStamp, string? localOrigin) = ReadLocalStamp(connection, transaction, table, id.ToString()!);

            // A null stamp alone is not enough, because a local row whose updated_utc is NULL
            // still exists and must go through the comparison instead of an insert.
            if (localStamp is null && !RowExists(connection, transaction, table, id.ToString()!))
            {
                Write(connection, transaction, table, row, insert: true);
                inserted++;
                continue;
            }

            // Only the monotone columns of the local row are needed, and only when the table has any.
            var localMonotonic = monotonic.Count == 0 ? new Dictionary<string, object?>() : ReadValues(connection, transaction, table, id.ToString()!, monotonic);

            if (Wins(theirStamp, theirOrigin, localStamp, localOrigin))
            {
                foreach (string c in monotonic)
                {
                    // Larger compares both as doubles in the invariant culture, and a value that
                    // fails to parse never counts as larger. For example, local 15 against their
                    // 12.5 puts 15 into the winning row.
                    if (Larger(localMonotonic.GetValueOrDefault(c), row.GetValueOrDefault(c)))
                    {
                        row[c] = localMonotonic[c]; // never lose a credit to the reconcile
                    }
                }

                Write(connection, transaction, table, row, insert: false);
                updated++;
                continue;
            }

            // We win the tuple but theirs holds the larger value in a monotone column — take that value
            // alone and touch nothing else, so our own edits to the row are not rewritten.
            var keep = new Dictionary<string, object?>();
            foreach (string c in monotonic)
            {
                if (Larger(row.GetValueOrDefault(c), localMonotonic.GetValueOrDefault(c)))
                {
                    keep[c] = row[c];
                }
            }

            // Only the monotone columns plus id reach Write, so the local row's updated_utc and
            // origin_node_id stay as they were.
            if (keep.Count > 0)
            {
                // Write's UPDATE keys on this id entry and leaves it out of the SET list.
                keep["id"] = id;
                Write(connection, transaction, table, keep, insert: false);
                updated++;
                continue;
            }

            ignored++;
        }
    }

    /// <summary>True when <paramref name="candidate"/> is present and either <paramref name="against"/> is absent or smaller.</summary>
    private static bool Larger(object? candidate, object? against) =>
        candidate is not null && (against is null ||
        (double.TryParse(Convert.ToString(candidate, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out double a) &&
        double.TryParse(Convert.ToString(against, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out double b) &&
        a > b));

    private static Dictionary<string, object?> ReadValues(DbConnection connection, DbTransaction transaction, string table, string id, HashSet<string> wanted)
    {
        using DbCommand command = connection.CreateCommand();
        command.Transaction = transaction;
        command.CommandText = $"SELECT {string.Join(", ", wanted.Select(c => "\"" + c + "\""))} FROM \"{table}\" WHERE \"id\" = $id";
        AddParameter(command, "$id", id);

        var values = new Dictionary<string, object?>();
        using DbDataReader reader = command.ExecuteReader();
        if (reader.Read())
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                values[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            }
        }

        return values;
    }

    /// <summary>True when the other copy's (stamp, origin) tuple is the larger one.</summary>
    private static bool Wins(string? theirStamp, string? theirOrigin, string? localStamp, string? localOrigin)
    {
        DateTime theirs = ParseStamp(theirStamp);
        DateTime ours = ParseStamp(localStamp);
        if (theirs != ours)
        {
            return theirs > ours;
        }

        // Break a tie deterministically so both sides settle on the same winner.
        return string.CompareOrdinal(theirOrigin ?? string.Empty, localOrigin ?? string.Empty) > 0;
    }

    /// <summary>
    /// A missing or unparseable stamp becomes DateTime.MinValue, so it loses to any real stamp, and
    /// two unstamped rows tie and fall to the origin comparison.
    /// </summary>
    private static DateTime ParseStamp(string? text) =>
        DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime value)
            ? value
            : DateTime.MinValue;

    /// <summary>Turn a JSON row into a name→value map, dropping columns this build does not have.</summary>
    private static Dictionary<string, object?> ReadRow(JsonElement row, HashSet<string> columns)
    {
        var values = new Dictionary<string, object?>();
        if (row.ValueKind != JsonValueKind.Object)
        {
            return values;
        }

        foreach (JsonProperty property in row.EnumerateObject())
        {
            // Dropping unknown names means only column names read from this copy's schema are
            // spliced into the SQL text.
            if (!columns.Contains(property.Name))
            {
                continue;
            }

            // Booleans become 1 and 0, and whole numbers become Int64 while others become double
            // (3 gives 3L, 3.5 gives 3.5). Objects and arrays keep their raw JSON text.
            values[property.Name] = property.Value.ValueKind switch
            {
                JsonValueKind.Null => null,
                JsonValueKind.String => property.Value.GetString(),
                JsonValueKind.True => 1L,
                JsonValueKind.False => 0L,
                JsonValueKind.Number => property.Value.TryGetInt64(out long whole) ? whole : property.Value.GetDouble(),
                _ => property.Value.GetRawText(),
            };
        }

        return values;
    }

    private static HashSet<string> ReadColumns(DbConnection connection, DbTransaction transaction, string table)
    {
        using DbCommand command = connection.CreateCommand();
        command.Transaction = transaction;
        command.CommandText = "SELECT name FROM pragma_table_info('" + table + "')";
        using DbDataReader reader = command.ExecuteReader();

        var columns = new HashSet<string>(StringComparer.Ordinal);
        while (reader.Read())
        {
            columns.Add(reader.GetString(0));
        }

        return columns;
    }

    private static (string?, string?) ReadLocalStamp(DbConnection connection, DbTransaction transaction, string table, string id)
    {
        using DbCommand command = connection.CreateCommand();
        command.Transaction = transaction;
        command.CommandText = "SELECT \"updated_utc\", \"origin_node_id\" FROM \"" + table + "\" WHERE \"id\" = $id";
        AddParameter(command, "$id", id);

        using DbDataReader reader = command.ExecuteReader();
        if (!reader.Read())
        {
            return (null, null);
        }

        return (reader.IsDBNull(0) ? null : reader.GetValue(0).ToString(), reader.IsDBNull(1) ? null : reader.GetValue(1).ToString());
    }

    private static bool RowExists(DbConnection connection, DbTransaction transaction, string table, string id)
    {
        using DbCommand command = connection.CreateCommand();
        command.Transaction = transaction;
        command.CommandText = "SELECT 1 FROM \"" + table + "\" WHERE \"id\" = $id";
        AddParameter(command, "$id", id);
        // ExecuteScalar returns null when no row matches.
        return command.ExecuteScalar() is not null;
    }

    /// <summary>Insert a full row, or update the given columns of the row with the given id.</summary>
    private static void Write(DbConnection connection, DbTransaction transaction, string table, Dictionary<string, object?> values, bool insert)
    {
        // An empty map writes nothing. On the update path callers always include id, since the
        // UPDATE keys on it.
        if (values.Count == 0)
        {
            return;
        }

        var names = values.Keys.ToList();
        using DbCommand command = connection.CreateCommand();
        command.Transaction = transaction;

        if (insert)
        {
            string columns = string.Join(", ", names.Select(n => "\"" + n + "\""));
            string parameters = string.Join(", ", names.Select((_, i) => $"$p{i}"));
            command.CommandText = $"INSERT OR REPLACE INTO \"{table}\" ({columns}) VALUES ({parameters})";
        }
        else
        {
            // id is excluded from SET, and each parameter name is the column's index in names,
            // matching the binding loop below.
            string assignments = string.Join(", ", names.Where(n => n != "id").Select(n => $"\"{n}\" = $p{names.IndexOf(n)}"));
            command.CommandText = $"UPDATE \"{table}\" SET {assignments} WHERE \"id\" = $p{names.IndexOf("id")}";
        }

        for (int i = 0; i < names.Count; i++)
        {
            AddParameter(command, $"$p{i}", values[names[i]]);
        }

        command.ExecuteNonQuery();
    }

    private static void AddParameter(DbCommand command, string name, object? value)
    {
        DbParameter parameter = command.CreateParameter();
        parameter.ParameterName = name;
        // SQL NULL has to be passed as DBNull.Value, not as a null reference.
        parameter.Value = value ?? DBNull.Value;
        command.Parameters.Add(parameter);
    }

    private static void Execute(DbConnection connection, DbTransaction transaction, string sql)
    {
        using DbCommand command = connection.CreateCommand();
        command.Transaction = transaction;
        command.CommandText = sql;
        command.ExecuteNonQuery();
    }
}

using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data
{
    /// <summary>
    /// The import, in the three steps <c>SaveImportPanel</c> drives: fetch the
    /// peer's save file to a throwaway path, open it as a database of its own,
    /// read its rows.
    /// </summary>
    public static class SaveImport
    {
        /// <summary>
        /// Fetches <paramref name="source"/> - an http(s) URL of a hosted save
        /// file, or a path to one on disk - to a temporary working path. A
        /// file on disk is copied with any <c>-wal</c>/<c>-shm</c> sidecars
        /// beside it.
        /// </summary>
        public static async Task<(FetchedSave? Save, string Error)> FetchAsync(string source)
        {
            string wanted = source.Trim();
            if (wanted.Length == 0)
                return (null, "Name a source first: a URL, or a path to a save file.");

            // A fresh guid per fetch keeps concurrent or repeated imports from sharing a working
            // path.
            var path = Path.Combine(Path.GetTempPath(), $"ga2import_{Guid.NewGuid():N}.db");
            // Only an http or https prefix counts as a URL; anything else, including other
            // schemes, is treated as a file path.
            bool isUrl = wanted.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                || wanted.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
            var sourceKind = isUrl ? "url" : "path";
            var watch = Stopwatch.StartNew();

            if (isUrl)
            {
                try
                {
                    // The stream and file are disposed in reverse order, so the download is
                    // flushed and closed before the header check reopens it.
                    using var http = new HttpClient();
                    await using var body = await http.GetStreamAsync(wanted).ConfigureAwait(false);
                    await using var file = File.Create(path);
                    await body.CopyToAsync(file).ConfigureAwait(false);
                }
                catch (Exception ex) when (ex is HttpRequestException
                                               or IOException
                                               or TaskCanceledException
                                               or UriFormatException
                                               or InvalidOperationException)
                {
                    Telemetry.Event(Telemetry.SaveImportCategory, "Import fetch failed",
                        TelemetrySeverity.Warning, watch.Elapsed.TotalMilliseconds,
                        FetchData(sourceKind, wanted, error: ex.Message), ex);
                    // A failed download can leave a partial file at the working path; only the
                    // header-check branch below disposes of it.
                    return (null, "The URL did not answer with a file: " + ex.Message);
                }
            }
            else
            {
                if (!File.Exists(wanted))
                {
                    Telemetry.Event(Telemetry.SaveImportCategory, "Import fetch failed",
                        TelemetrySeverity.Warning, watch.Elapsed.TotalMilliseconds,
                        FetchData(sourceKind, wanted, error: "no file at the path"));
                    return (null, "There is no file at " + wanted + ".");
                }

                // Sidecars are copied alongside so uncheckpointed WAL writes in the peer's save
                // are not lost from the copy.
                foreach (var suffix in new[] { string.Empty, "-wal", "-shm" })
                    if (File.Exists(wanted + suffix))
                        File.Copy(wanted + suffix, path + suffix);
            }

            // Wrapping the path before the header check lets a rejected file be deleted through
            // the same Dispose.
            var fetched = new FetchedSave(path);
            // The 16-byte header check rejects HTML pages and other non-database downloads before
            // any SQLite connection touches them.
            if (!HasSqliteHeader(path))
            {
                Telemetry.Event(Telemetry.SaveImportCategory, "Import fetch failed",
                    TelemetrySeverity.Warning, watch.Elapsed.TotalMilliseconds,
                    FetchData(sourceKind, wanted, error: "not a SQLite database"));
                fetched.Dispose();
                return (null, "That is not a SQLite database - a wrong file, or a URL "
                    + "answering with a page instead of the save.");
            }

            Telemetry.Event(Telemetry.SaveImportCategory, "Import fetched",
                TelemetrySeverity.Information, watch.Elapsed.TotalMilliseconds,
                FetchData(sourceKind, wanted, new FileInfo(path).Length));
            return (fetched, string.Empty);
        }

        /// <summary>
        /// The fetch log's fields: where it came from, how big the copy came
        /// out, why it was refused.
        /// </summary>
        private static Dictionary<string, string> FetchData(
            string sourceKind, string source, long? bytes = null, string? error = null)
        {
            var data = new Dictionary<string, string>
            {
                ["sourceKind"] = sourceKind,
                ["source"] = source,
            };
            // Keys are added only when given, so a failure log carries an error and a success log
            // carries a byte count.
            if (bytes is { } foundBytes) data["bytes"] = $"{foundBytes}";
            if (error is { } foundError) data["error"] = foundError;
            return data;
        }

        /// <summary>
        /// The fetched copy as a database of its own. Pooling=False, so a
        /// rehearsal's <c>.Dispose()</c> hands Windows back the file handle
        /// too - its connections leaving the pool is what
        /// <see cref="FetchedSave.Dispose"/>'s <c>ClearAllPools()</c> is for.
        /// <para>
        /// Migrates the copy forward, so a save behind this build is imported
        /// at today's shape; refuses one a migration here has never heard of.
        /// Also the check that the file is really one of ours.
        /// </para>
        /// </summary>
        public static (GameDb? Source, string Error) OpenSource(FetchedSave fetched)
        {
            var watch = Stopwatch.StartNew();
            // Pooling is off so disposing this context releases the file handle on its own.
            var open = new GameDb(
                SaveFile.Options($"Data Source={fetched.Path};Pooling=False"));

            List<string> applied;
            string? foreign;
            int pending;
            try
            {
                // A database with no applied migrations is SQLite but was never created by this
                // app's schema.
                applied = [.. open.Database.GetAppliedMigrations()];
                if (applied.Count == 0)
                {
                    open.Dispose();
                    Refuse(watch, TelemetrySeverity.Warning,
                        "refused: not a Game Accountant save");
                    return (null,
                        "That is a SQLite database, but not a Game Accountant save.");
                }

                var known = new HashSet<string>();
                foreach (var migration in open.Database.GetMigrations())
                    known.Add(migration);
                // An applied migration unknown to this build means the save was written by a newer
                // schema, which cannot be read safely.
                foreign = applied.FirstOrDefault(migration => !known.Contains(migration));
                if (foreign is not null)
                {
                    open.Dispose();
                    Refuse(watch, TelemetrySeverity.Warning,
                        "refused: newer schema (" + foreign + ")");
                    return (null, "That save speaks a newer schema (" + foreign
                        + ") - update this app before importing it.");
                }

                pending = open.Database.GetPendingMigrations().Count();
                // Migrating changes the working copy only, never the peer's original file.
                if (pending > 0)
                    open.Database.Migrate();
                // Refuse also records success outcomes; the severity tells refusals from opens.
                Refuse(watch, TelemetrySeverity.Information,
                    pending > 0 ? $"migrated up {pending}" : "opened");
                return (open, string.Empty);
            }
            catch (Exception exception) when (exception is SqliteException or InvalidOperationException)
            {
                open.Dispose();
                Refuse(watch, TelemetrySeverity.Warning,
                    "refused: would not open (" + exception.Message + ")", exception);
                return (null, "That file would not open as a save: " + exception.Message);
            }
        }

        /// <summary>
        /// Records one import gate outcome against the import's category.
        /// </summary>
        internal static void Refuse(
            Stopwatch watch, TelemetrySeverity severity, string outcome, Exception? error = null)
            => Telemetry.Event(Telemetry.SaveImportCategory, "Import gate",
                severity, watch.Elapsed.TotalMilliseconds,
                new Dictionary<string, string> { ["outcome"] = outcome }, error);

        /// <summary>SQLite's own 16-byte file header.</summary>
        private static readonly byte[] SqliteHeader =
            Encoding.ASCII.GetBytes("SQLite format 3\0");

        private static bool HasSqliteHeader(string path)
        {
            try
            {
                using var file = File.OpenRead(path);
                var header = new byte[SqliteHeader.Length];
                // A file shorter than 16 bytes fails the length test and is rejected without
                // comparing.
                return file.Read(header) == header.Length
                    && header.AsSpan().SequenceEqual(SqliteHeader);
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// The peer save's rows - what <see cref="Preview"/> and
        /// <see cref="Apply"/> merge into yours.
        /// </summary>
        public static Dictionary<string, JsonElement> ReadRows(GameDb source)
        {
            // Round-tripping through JSON turns each table's rows into a JsonElement, the form the
            // merge consumes.
            byte[] json = JsonSerializer.SerializeToUtf8Bytes(
                GameAccountant.Data.Sync.SyncSnapshot.Read(source)
                    .ToDictionary(kv => kv.Key, kv => kv.Value.Rows));

            // A JSON null deserializes to null, which becomes an empty dictionary so callers
            // always get a map.
            return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(json) ?? [];
        }

        /// <summary>
        /// Runs the merge against a rehearsal - the peer's rows applied into a
        /// throwaway copy of your local save - so the merge panel can show
        /// what would happen before anything touches your database. The copy
        /// is taken with SQLite's backup API from a connection on the local
        /// save.
        /// </summary>
        public static GameAccountant.Data.Sync.MergeResult Preview(
            Func<GameDb> openLocal,
            Dictionary<string, JsonElement> rows)
        {
            var watch = Stopwatch.StartNew();
            // A fresh temp path per rehearsal, removed by the FetchedSave in the outer finally.
            var path = Path.Combine(Path.GetTempPath(), $"ga2rehearse_{Guid.NewGuid():N}.db");
            var copy = new FetchedSave(path);
            try
            {
                // The local save opens only for as long as the backup runs,
                // then closes.
                using (var source = openLocal())
                {
                    // The connection is opened by hand if EF left it closed, since BackupDatabase
                    // needs an open source.
                    var sourceConnection = (SqliteConnection)source.Database.GetDbConnection();
                    if (sourceConnection.State != System.Data.ConnectionState.Open)
                        sourceConnection.Open();
                    using var target = new SqliteConnection($"Data Source={path};Pooling=False");
                    target.Open();
                    // The backup API copies a consistent snapshot even while the local save is
                    // live, unlike a plain file copy.
                    sourceConnection.BackupDatabase(target);
                }

                // try/finally over a using declaration: the rehearsal must be
                // disposed BEFORE the copy deletes its file - on Windows the
                // unreleased handle is a second writer against the delete.
                var rehearsal = new GameDb(
                    SaveFile.Options($"Data Source={path};Pooling=False"))
                {
                    IsApplyingRemoteChanges = true,
                };
                try
                {
                    // Merging into the copy produces the same counts as the real import without
                    // touching the local database.
                    var rehearsed = GameAccountant.Data.Sync.SyncMerge.Apply(rehearsal, rows);
                    MergeEvent("Import rehearsed", watch, rows.Count, rehearsed);
                    return rehearsed;
                }
                finally
                {
                    // Disposed in this inner finally so the handle is gone before the outer
                    // finally deletes the file.
                    rehearsal.Dispose();
                }
            }
            finally
            {
                // Runs even when backup or merge throws, so no rehearsal copy is left in the temp
                // folder.
                copy.Dispose();
            }
        }

        /// <summary>
        /// Applies the peer's rows into your local database - the real import,
        /// reached only once <see cref="Preview"/> has been seen.
        /// </summary>
        public static GameAccountant.Data.Sync.MergeResult Apply(
            Func<GameDb> openLocal,
            Dictionary<string, JsonElement> rows)
        {
            var watch = Stopwatch.StartNew();
            // The local context is disposed when Apply returns, so each import opens and closes
            // its own connection.
            using var local = openLocal();
            // Set before merging so the merge writes are treated as remote changes rather than
            // local edits.
            local.IsApplyingRemoteChanges = true;
            var result = GameAccountant.Data.Sync.SyncMerge.Apply(local, rows);
            MergeEvent("Import applied", watch, rows.Count, result);
            return result;
        }

        /// <summary>
        /// Records the merge's outcome counts against the import's category.
        /// </summary>
        private static void MergeEvent(
            string title, Stopwatch watch, int tables,
            GameAccountant.Data.Sync.MergeResult result)
            => Telemetry.Event(Telemetry.SaveImportCategory, title,
                TelemetrySeverity.Information, watch.Elapsed.TotalMilliseconds,
                new Dictionary<string, string>
                {
                    ["tables"] = $"{tables}",
                    ["inserted"] = $"{result.Inserted}",
                    ["updated"] = $"{result.Updated}",
                    ["ignored"] = $"{result.Ignored}",
                });
    }
}

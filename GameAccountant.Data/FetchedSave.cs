using Microsoft.Data.Sqlite;

namespace GameAccountant.Data
{
    /// <summary>
    /// A fetched save file: the throwaway working copy an import has pulled
    /// in, and which rehearsal and the import itself both open first.
    /// Disposing it releases the pooled connections still open against the
    /// file, then deletes it, so the working copy can be removed on Windows.
    /// </summary>
    public sealed class FetchedSave : IDisposable
    {
        internal FetchedSave(string path)
        {
            Path = path;
        }

        /// <summary>The fetched database's local path.</summary>
        public string Path { get; }

        /// <summary>
        /// Releases the connections still pooling against the database, then
        /// deletes the file and its sidecar journals.
        /// <para>
        /// <c>SqliteConnection.ClearAllPools()</c> is what makes the deletion
        /// safe on Windows: no pooled connection still holds the file when it
        /// is deleted. The sidecars matter - in WAL mode writes live in the
        /// <c>-wal</c> until a checkpoint, so deleting the database alone can
        /// strand them.
        /// </para>
        /// </summary>
        public void Dispose()
        {
            // Clearing the pools first lets the file be deleted on Windows, where an open pooled
            // handle blocks the delete.
            SqliteConnection.ClearAllPools();

            // The empty suffix deletes the database itself; the others remove WAL sidecars so no
            // stray journal outlives it.
            foreach (var suffix in new[] { string.Empty, "-wal", "-shm" })
            {
                var name = Path + suffix;
                // A file that was never created or is already gone is skipped, so disposing twice
                // is harmless.
                if (File.Exists(name))
                    File.Delete(name);
            }
        }
    }
}

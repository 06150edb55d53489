using GameAccountant.Data.Sync;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data
{
    /// <summary>
    /// Where Game Accountant keeps its one database on disk, and how to open it.
    /// </summary>
    public static class SaveFile
    {
        /// <summary>The file's name inside <see cref="Directory"/>.</summary>
        public const string FileName = "gameaccountant.db";

        /// <summary>
        /// The sync clock shared by every save this opens.
        /// </summary>
        public static readonly SyncClock Clock = new(null);

        /// <summary>
        /// The folder holding the database: the local application-data
        /// folder's <c>GameAccountant</c> subfolder.
        /// </summary>
        public static string Directory => System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify),
            "GameAccountant");

        /// <summary>
        /// Opens the local save: creates its folder, migrates the database up
        /// to date, assigns this install's node identity and the shared clock,
        /// puts the reference content in place, and seeds the clock from the
        /// stored rows.
        /// <para>
        /// Calling this is also how the schema gets its latest migration: add a
        /// model property, add a migration, and the app upgrades on next run.
        /// </para>
        /// </summary>
        public static GameDb Open()
        {
            System.IO.Directory.CreateDirectory(Directory);
            string path = System.IO.Path.Combine(Directory, FileName);

            // The node identity and shared clock are set before migration and seeding, so the
            // seeding steps see this install's values.
            var context = new GameDb(Options($"Data Source={path}"))
            {
                NodeId = NodeIdentity(),
                Clock = Clock,
            };
            // Migrate runs before reference content and clock seeding, because both read tables
            // only the latest schema is sure to have.
            context.Database.Migrate();
            ReferenceContent.EnsureAll(context);
            // Seeding last makes the clock start past every stored row, including the reference
            // content just put in place.
            SyncSnapshot.SeedClock(context);
            return context;
        }

        /// <summary>
        /// The context options for one of Game Accountant's databases at
        /// <paramref name="connectionString"/>, on the Sqlite provider.
        /// </summary>
        public static DbContextOptions<GameDb> Options(string connectionString)
            => new DbContextOptionsBuilder<GameDb>().UseSqlite(connectionString).Options;

        /// <summary>
        /// This install's node identity: read from the file beside the
        /// database, minted (and remembered) on first run.
        /// </summary>
        private static Guid NodeIdentity()
        {
            string idPath = System.IO.Path.Combine(Directory, "node.id");

            // A missing or unreadable id file mints a new identity, so a corrupted file makes this
            // install a new node.
            if (File.Exists(idPath) && Guid.TryParse(File.ReadAllText(idPath).Trim(), out var existing))
                return existing;

            // v7: time-ordered.
            var minted = Guid.CreateVersion7();
            // Written so the next run reads the same identity back instead of minting another.
            File.WriteAllText(idPath, minted.ToString());
            return minted;
        }
    }
}

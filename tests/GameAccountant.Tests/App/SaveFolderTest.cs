using Avalonia.Threading;
using GameAccountant.Data;
using GameAccountant.ViewModels;
using GameAccountant.Views;
using Microsoft.Data.Sqlite;

namespace GameAccountant.Tests.App;

/// <summary>
/// A test over the save where the program keeps it: SaveFile follows XDG_DATA_HOME, which this
/// moves to a folder of the test's own and puts back afterwards. The variable is one for the
/// whole process, so every such test class sits in the "Save folder" collection and they take
/// turns.
/// </summary>
public abstract class SaveFolderTest : IDisposable
{
    private readonly string? _was = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

    /// <summary>The test's own data folder; the save lives under it.</summary>
    protected string Home { get; } = Directory.CreateTempSubdirectory("ga-app-").FullName;

    protected SaveFolderTest() => Environment.SetEnvironmentVariable("XDG_DATA_HOME", Home);

    /// <summary>The main window over the save, shown and settled as the program shows it.</summary>
    protected static (MainWindow, MainWindowViewModel) Open(GameDb db)
    {
        var vm = new MainWindowViewModel(db, discovery: null, sync: null);
        var window = new MainWindow { DataContext = vm };
        window.Show();
        // Showing queues the window's activation, which refreshes a shown sheet's badges.
        Dispatcher.UIThread.RunJobs();
        return (window, vm);
    }

    public virtual void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _was);
        // Pooled connections would keep the save open and the folder undeletable.
        SqliteConnection.ClearAllPools();
        Directory.Delete(Home, recursive: true);
    }
}

/// <summary>Where the save lands when the data folder is still to be made.</summary>
[Collection("Save folder")]
public sealed class SaveFolderTests : SaveFolderTest
{
    /// <summary>A data folder not made yet is made, and the save goes into it rather than into
    /// whatever folder the program was started from.</summary>
    [Fact]
    public void The_save_goes_into_a_data_folder_not_made_yet()
    {
        var data = Path.Combine(Home, "share");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);

        using (SaveFile.Open())
            Assert.True(File.Exists(Path.Combine(data, "GameAccountant", SaveFile.FileName)));
    }
}

using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Styling;
using Avalonia.Threading;
using Avalonia.VisualTree;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.ViewModels;
using GameAccountant.Views;

[assembly: AvaloniaTestApplication(typeof(GameAccountant.Tests.App.HeadlessApp))]

namespace GameAccountant.Tests.App;

/// <summary>The program's own App, with its resources and styles, on Avalonia's headless platform.</summary>
public static class HeadlessApp
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<global::GameAccountant.App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
}

/// <summary>
/// The main window as the program opens it: over a migrated save, showing Home, switching
/// campaign, theme and size, and keeping those choices for the next start.
/// </summary>
// XDG_DATA_HOME, where SaveFile keeps the save, is one for the whole process: tests that move it
// take turns.
[Collection("Save folder")]
public sealed class MainWindowTests : SaveFolderTest
{
    [AvaloniaFact]
    public void Opens_on_home_and_switching_campaign_changes_the_heading()
    {
        using var db = SaveFile.Open();
        var window = new MainWindow { DataContext = new MainWindowViewModel(db, discovery: null, sync: null) };
        window.Show();
        Dispatcher.UIThread.RunJobs();
        var vm = (MainWindowViewModel)window.DataContext!;

        Assert.Single(window.GetVisualDescendants().OfType<WelcomeView>());
        Assert.Equal("Sunday", vm.Heading);

        vm.SelectCampaignCommand.Execute("Wednesday");
        Dispatcher.UIThread.RunJobs();

        Assert.Equal("Wednesday", vm.Heading);
        Assert.Contains(window.GetVisualDescendants().OfType<TextBlock>(), t => t.Text == "Wednesday");
        window.Close();
    }

    [AvaloniaFact]
    public void Theme_and_size_take_effect_and_come_back_at_the_next_start()
    {
        var app = Application.Current!;
        using (var db = SaveFile.Open())
        {
            var vm = new MainWindowViewModel(db, null, null);
            vm.SetThemeCommand.Execute("Dark");
            vm.SetUiSizeCommand.Execute("Compact");
            vm.SelectCampaignCommand.Execute("BowlWars");

            Assert.Equal(ThemeVariant.Dark, app.ActualThemeVariant);
            Assert.Equal(UiScale.CompactFactor, UiScale.Current.Factor);
            Assert.True(vm.IsCompact);
        }

        // What a restart would start from, were nothing kept.
        app.RequestedThemeVariant = ThemeVariant.Light;
        UiScale.Current.Size = UiSize.Normal;

        using var reopened = SaveFile.Open();
        var again = new MainWindowViewModel(reopened, null, null);

        Assert.Equal(ThemeVariant.Dark, app.RequestedThemeVariant);
        Assert.Equal(UiSize.Compact, UiScale.Current.Size);
        Assert.Equal("BowlWars", again.Heading);
    }

    /// <summary>
    /// After a campaign switch, Action Logs → All Characters opens the new campaign's log rather
    /// than raising the old campaign's.
    /// </summary>
    [AvaloniaFact]
    public void The_all_characters_log_after_a_campaign_switch_is_the_new_campaigns()
    {
        using var db = SaveFile.Open();
        db.GameEvents.Add(new GameEvent { Id = Guid.CreateVersion7(), CampaignId = Campaign.SundayId, Description = "Sunday's roll", StartedUtc = DateTime.UtcNow });
        db.SaveChanges();
        // The opener keeps no handle on its window, so windows are caught as they open.
        var opened = new List<ActionLogWindow>();
        using var watch = Window.WindowOpenedEvent.AddClassHandler<ActionLogWindow>((log, _) => opened.Add(log));
        var (window, vm) = Open(db);

        vm.OpenActionLogCommand.Execute(vm.ActionLogMenuEntries.Single(e => e.Character is null));
        vm.SelectCampaignCommand.Execute("Wednesday");
        vm.OpenActionLogCommand.Execute(vm.ActionLogMenuEntries.Single(e => e.Character is null));
        Dispatcher.UIThread.RunJobs();

        Assert.DoesNotContain("Sunday's roll", ((ActionLogViewModel)opened[^1].DataContext!).LogMarkdown);
        window.Close();
    }

    public override void Dispose()
    {
        UiScale.Current.Size = UiSize.Normal;
        base.Dispose();
    }
}

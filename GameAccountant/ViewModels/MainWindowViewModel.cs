using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Data.Converters;
using Avalonia.Input;
using Avalonia.Styling;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GameAccountant.Data;
using GameAccountant.Data.Sync;
using GameAccountant.Domain;
using GameAccountant.Views;
using AuthGameAccountant;
using ImportPdfGameAccountant;
using ImportXlsxGameAccountant;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels;

/// <summary>
/// The main window: which screen is shown, the campaign it shows, the sidebar and menus, the
/// theme and size, and the status bar. The campaign, theme, size, sidebar and titles are kept
/// in the local preferences beside the save and come back at the next start.
/// </summary>
public partial class MainWindowViewModel : ViewModelBase
{
    public static KeyGesture SyncGesture { get; } = new(Key.F6);
    public static KeyGesture PeersGesture { get; } = new(Key.P, KeyModifiers.Control | KeyModifiers.Shift);
    public static KeyGesture RefreshGesture { get; } = new(Key.F5);
    public static KeyGesture TitlesGesture { get; } = new(Key.T, KeyModifiers.Control | KeyModifiers.Shift);
    public static KeyGesture CompactGesture { get; } = new(Key.OemMinus, KeyModifiers.Control);
    public static KeyGesture NormalSizeGesture { get; } = new(Key.D0, KeyModifiers.Control);
    public static KeyGesture LargePrintGesture { get; } = new(Key.OemPlus, KeyModifiers.Control);
    public static KeyGesture AllActionLogsGesture { get; } = new(Key.L, KeyModifiers.Control);

    /// <summary>A sidebar button's border: a thick bar on the left marks the screen shown.</summary>
    public static IValueConverter ActiveBar { get; } =
        new FuncValueConverter<bool, Thickness>(active => Bar(active));

    /// <summary>A sidebar character's border, from its id and the id of the character shown.</summary>
    public static IMultiValueConverter ActiveCharacterBar { get; } =
        new FuncMultiValueConverter<object?, Thickness>(ids =>
        {
            var pair = ids.ToList();
            return Bar(pair.Count == 2 && pair[0] is Guid id && pair[1] is Guid active && id == active);
        });

    private static Thickness Bar(bool active) => active ? new Thickness(6, 1, 1, 1) : new Thickness(1);

    private readonly GameDb _db;
    private readonly PeerDiscovery? _discovery;
    private readonly SyncService? _sync;
    private string _theme = "System";

    /// <summary>The action log windows open, one per log.</summary>
    private readonly Dictionary<Guid, ActionLogWindow> _actionLogs = [];

    public MainWindowViewModel(GameDb db, PeerDiscovery? discovery, SyncService? sync)
    {
        _db = db;
        _discovery = discovery;
        _sync = sync;

        var preferences = LocalPreferences.Read(SaveFile.Directory);
        CurrentCampaign = FindCampaign(LocalPreferences.CampaignId(SaveFile.Directory) ?? Domain.Campaign.SundayId);
        IsSidebarVisible = preferences.GetValueOrDefault(LocalPreferences.Sidebar) != "true";
        ShowTitles = preferences.GetValueOrDefault(LocalPreferences.Titles) == "fantastic";
        UiScale.Current.Size = Enum.TryParse<UiSize>(preferences.GetValueOrDefault(LocalPreferences.Size), out var size)
            ? size
            : UiSize.Normal;
        ApplyTheme(preferences.GetValueOrDefault(LocalPreferences.Theme) ?? "System");

        // The size flags live on the shared UiScale, so the menu's radio marks follow it from there.
        UiScale.Current.PropertyChanged += (_, _) =>
        {
            OnPropertyChanged(nameof(IsCompact));
            OnPropertyChanged(nameof(IsNormalSize));
            OnPropertyChanged(nameof(IsLargePrint));
        };

        // "System" keeps following the platform's colours, high contrast included, while chosen.
        if (Application.Current?.PlatformSettings is { } platform)
        {
            platform.ColorValuesChanged += (_, colors) => Dispatcher.UIThread.Post(() =>
            {
                if (_theme == "System") SetVariant(AppThemes.ForSystem(colors));
            });
        }

        // Both events come from background threads.
        if (_sync is not null)
        {
            _sync.Changed += (_, e) => Dispatcher.UIThread.Post(() =>
            {
                HasIncomingRows = true;
                StatusText = $"A peer sent rows ({e.Merge}). Refresh to see them.";
            });
            _sync.Activity += (_, line) => Dispatcher.UIThread.Post(() => StatusDetail = line);
        }

        StatusText = _sync is null ? "Sync is unavailable." : $"Sync listens on port {_sync.Port}.";

        Hotkeys =
        [
            new Hotkey { Gesture = SyncGesture, What = "Sync now", Command = SyncNowCommand },
            new Hotkey { Gesture = PeersGesture, What = "Peers", Command = ShowPeersCommand },
            new Hotkey { Gesture = RefreshGesture, What = "Refresh from sync", Command = RefreshFromSyncCommand },
            new Hotkey { Gesture = TitlesGesture, What = "Titles on or off", Command = ToggleTitlesCommand },
            new Hotkey { Gesture = CompactGesture, What = "Compact", Command = SetUiSizeCommand, CommandParameter = "Compact" },
            new Hotkey { Gesture = NormalSizeGesture, What = "Normal size", Command = SetUiSizeCommand, CommandParameter = "Normal" },
            new Hotkey { Gesture = LargePrintGesture, What = "Large print", Command = SetUiSizeCommand, CommandParameter = "LargePrint" },
        ];

        LoadCampaign();
        ShowSignedIn();
    }

    /// <summary>The campaign every screen shows.</summary>
    public Campaign CurrentCampaign { get; private set; }

    public Guid CampaignId => CurrentCampaign.Id;

    /// <summary>The heading beside the menus: the campaign's name.</summary>
    [ObservableProperty]
    public partial string Heading { get; set; } = string.Empty;

    /// <summary>The screen shown in the window's middle; the ViewLocator picks its view.</summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsHomeActive))]
    [NotifyPropertyChangedFor(nameof(IsBankActive), nameof(IsInventoryActive))]
    [NotifyPropertyChangedFor(nameof(IsEncounterActive))]
    [NotifyPropertyChangedFor(nameof(IsHospitalActive))]
    [NotifyPropertyChangedFor(nameof(IsPartyActive))]
    [NotifyPropertyChangedFor(nameof(IsRollsActive))]
    public partial object? Content { get; set; }

    public bool IsHomeActive => Content is WelcomeViewModel;

    // Each is true while its screen is the one shown, so the sidebar can mark its button.
    public bool IsEncounterActive => Content is EncounterViewModel;
    public bool IsHospitalActive => Content is HospitalViewModel;
    public bool IsRollsActive => Content is RollDesignerViewModel;
    public bool IsBankActive => Content is BankViewModel;
    public bool IsInventoryActive => Content is InventoryViewModel;
    public bool IsPartyActive => Content is PartyViewModel;

    /// <summary>The sidebar marks the character whose sheet is shown, and none on other screens.</summary>
    partial void OnContentChanged(object? value) => ActiveCharacterId = (value as PlayerCharacterViewModel)?.CharacterId;

    /// <summary>The campaign's player characters, for the Characters menu.</summary>
    public ObservableCollection<Actor> Characters { get; } = [];

    /// <summary>The characters with the party, listed under the sidebar's buttons.</summary>
    public ObservableCollection<Actor> SidebarCharacters { get; } = [];

    /// <summary>The character whose sheet is shown, if any.</summary>
    [ObservableProperty]
    public partial Guid? ActiveCharacterId { get; set; }

    /// <summary>The conditions a character of this campaign can suffer, for the sheet's and the encounter's pickers.</summary>
    public ObservableCollection<Condition> AvailableConditions { get; } = [];

    /// <summary>The same conditions with a separator wherever their category changes.</summary>
    public ObservableCollection<object> GroupedConditions { get; } = [];

    /// <summary>The actor types of this campaign, for the encounter's pickers.</summary>
    public ObservableCollection<ActorType> AvailableCharacterTypes { get; } = [];

    /// <summary>Entries of the Action Logs and Counters menus, one for each of the campaign's characters.</summary>
    public ObservableCollection<CharacterMenuEntry> ActionLogMenuEntries { get; } = [];
    public ObservableCollection<CharacterMenuEntry> CounterMenuEntries { get; } = [];

    /// <summary>The hotkeys; those of the action logs follow the campaign's characters.</summary>
    public ObservableCollection<Hotkey> Hotkeys { get; }

    [ObservableProperty]
    public partial bool IsSidebarVisible { get; set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(EnableConditions))]
    public partial bool ShowStatusBadges { get; set; } = true;

    /// <summary>Whether condition badges are offered on the encounter's cards; follows the badges.</summary>
    public bool EnableConditions => ShowStatusBadges;

    [ObservableProperty]
    public partial bool ShowTitles { get; set; }

    public bool IsCompact => UiScale.Current.IsCompact;
    public bool IsNormalSize => UiScale.Current.IsNormal;
    public bool IsLargePrint => UiScale.Current.IsLargePrint;

    [ObservableProperty]
    public partial string StatusText { get; set; } = string.Empty;

    [ObservableProperty]
    public partial string StatusDetail { get; set; } = string.Empty;

    /// <summary>Whether a peer has sent rows that the screens don't show yet.</summary>
    [ObservableProperty]
    public partial bool HasIncomingRows { get; set; }

    [RelayCommand]
    private void ShowHome() => Content = new WelcomeViewModel();

    [RelayCommand]
    private void SelectCampaign(string label)
    {
        CurrentCampaign = _db.Campaigns.Single(c => c.Label == label);
        LocalPreferences.Write(SaveFile.Directory, LocalPreferences.Campaign, CurrentCampaign.Id.ToString());
        // The kept encounter screen shows the old campaign's encounters.
        _encounter?.Stop();
        _encounter = null;
        LoadCampaign();
    }

    [RelayCommand]
    private void ToggleSidebar()
    {
        IsSidebarVisible = !IsSidebarVisible;
        LocalPreferences.Write(SaveFile.Directory, LocalPreferences.Sidebar, IsSidebarVisible ? "false" : "true");
    }

    [RelayCommand]
    private void ToggleStatusBadges() => ShowStatusBadges = !ShowStatusBadges;

    [RelayCommand]
    private void ToggleTitles()
    {
        ShowTitles = !ShowTitles;
        LocalPreferences.Write(SaveFile.Directory, LocalPreferences.Titles, ShowTitles ? "fantastic" : "clear");
    }

    [RelayCommand]
    private void SetTheme(string name)
    {
        if (name == "Voiced")
        {
            StatusText = "The voiced theme is not made yet.";
            return;
        }

        ApplyTheme(name);
        LocalPreferences.Write(SaveFile.Directory, LocalPreferences.Theme, name);
    }

    [RelayCommand]
    private void SetUiSize(string size)
    {
        UiScale.Current.Size = Enum.Parse<UiSize>(size);
        LocalPreferences.Write(SaveFile.Directory, LocalPreferences.Size, size);
    }

    [RelayCommand]
    private async Task SyncNow()
    {
        if (_sync is null)
        {
            StatusText = "Sync is unavailable.";
            return;
        }

        StatusText = "Syncing…";
        var results = await _sync.SyncWithAllAsync();
        StatusText = results.Count == 0 ? "No peers to sync with." : $"Synced with {results.Count(r => r.Succeeded)} of {results.Count} peer(s).";
        StatusDetail = string.Join("\n", results.Select(r => $"{r.Peer.Display}: {r.Error ?? r.Merge?.ToString()}"));
    }

    [RelayCommand]
    private void RefreshFromSync()
    {
        // The one long-lived context would keep showing the rows as they were before the merge.
        _db.ChangeTracker.Clear();
        CurrentCampaign = FindCampaign(CurrentCampaign.Id);
        LoadCharacters();
        _encounter?.RefreshFromDatabase();
        if (Content is HospitalViewModel hospital) hospital.RefreshPatients();
        // The cleared context no longer tracks the rows the shown screen edits.
        if (Content is RollDesignerViewModel rolls) rolls.RefreshFromDatabase();
        (Content as PlayerCharacterViewModel)?.RefreshFromDatabase();
        (Content as PartyViewModel)?.RefreshFromDatabase();
        (Content as BankViewModel)?.RefreshFromDatabase();
        (Content as InventoryViewModel)?.RefreshFromDatabase();
        HasIncomingRows = false;
        StatusText = "Showing what peers sent.";
    }

    /// <summary>The encounter screen is kept between visits: it runs the turn clock's timer.</summary>
    private EncounterViewModel? _encounter;

    [RelayCommand]
    private void ShowEncounter() =>
        Content = _encounter ??= new EncounterViewModel(_db, CampaignId, AvailableConditions, AvailableCharacterTypes, GroupedConditions);

    [RelayCommand]
    private void ShowHospital() => Content = new HospitalViewModel(_db, CampaignId);

    [RelayCommand]
    private async Task ShowAbout()
    {
        if (Owner is { } owner)
        {
            await new AboutWindow { DataContext = new AboutViewModel() }.ShowDialog(owner);
        }
    }

    [RelayCommand]
    private void Exit() => Lifetime?.Shutdown();

    /// <summary>Shows the campaign's roster; its toggles change the sidebar, its buttons open sheets.</summary>
    [RelayCommand]
    private void ShowParty()
    {
        var party = new PartyViewModel(_db, CurrentCampaign.Id, changed: RefreshCharacters);
        party.ShowRequested += SelectCharacter;
        Content = party;
    }

    /// <summary>Shows a character's sheet and remembers it for the next start.</summary>
    [RelayCommand]
    private void SelectCharacter(Actor? character)
    {
        if (character is null) return;
        Content = new PlayerCharacterViewModel(_db, character, AvailableConditions, GroupedConditions);
        LocalPreferences.Write(SaveFile.Directory, LocalPreferences.CharacterKey(CurrentCampaign.Id), character.Id.ToString());
    }

    /// <summary>Opens a character's action log, or everyone's; a log already open is refreshed and raised.</summary>
    [RelayCommand]
    private void OpenActionLog(CharacterMenuEntry? entry)
    {
        var log = new ActionLogViewModel(_db, CurrentCampaign.Id, entry?.Character);
        if (_actionLogs.TryGetValue(log.Key, out var open))
        {
            ((ActionLogViewModel)open.DataContext!).RefreshCommand.Execute(null);
            open.Activate();
            return;
        }

        var window = new ActionLogWindow { DataContext = log };
        _actionLogs[log.Key] = window;
        window.Closed += (_, _) => _actionLogs.Remove(log.Key);
        if (Owner is { } owner) window.Show(owner);
        else window.Show();
    }

    [RelayCommand] private void ShowRolls() => Content = new RollDesignerViewModel(_db, CampaignId);
    [RelayCommand] private void ShowBank() => Content = new BankViewModel(_db, CampaignId);
    [RelayCommand] private void ShowInventory() => Content = new InventoryViewModel(_db, CampaignId);

    /// <summary>Views → Counters → a character: that character's counters, one such window at a time.</summary>
    [RelayCommand]
    private void AdjustCounter(CharacterMenuEntry? entry)
    {
        if (entry?.Character is not { } character) return;
        foreach (var open in Lifetime?.Windows.OfType<CountersWindow>().ToList() ?? [])
            open.Close();
        var window = new CountersWindow { DataContext = new CountersViewModel(_db, character, CounterTab.Combat) };
        // The sheet shown may be this character's, and its badges follow the window's changes.
        window.Closed += (_, _) => (Content as PlayerCharacterViewModel)?.SyncCounterBadges();
        if (Owner is { } owner) window.Show(owner);
        else window.Show();
    }

    /// <summary>Campaign → Attributes…: the abilities every sheet of the current campaign scores.</summary>
    [RelayCommand]
    private void EditAttributes()
    {
        var window = new AttributesWindow { DataContext = new AttributesViewModel(_db, CurrentCampaign) };
        // An attribute added or dropped there changes the sheet shown.
        window.Closed += (_, _) => (Content as PlayerCharacterViewModel)?.RefreshFromDatabase();
        if (Owner is { } owner) window.Show(owner);
        else window.Show();
    }

    private static IClassicDesktopStyleApplicationLifetime? Lifetime =>
        Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime;

    private static Avalonia.Controls.Window? Owner => Lifetime?.MainWindow;

    /// <summary>The campaign with this id, or Sunday when the save no longer has it.</summary>
    private Campaign FindCampaign(Guid id) =>
        _db.Campaigns.FirstOrDefault(c => c.Id == id)
        ?? _db.Campaigns.Single(c => c.Id == Domain.Campaign.SundayId);

    /// <summary>Shows the current campaign: its name, its characters, and Home.</summary>
    private void LoadCampaign()
    {
        Heading = CurrentCampaign.Label;
        OnPropertyChanged(nameof(CurrentCampaign));
        OnPropertyChanged(nameof(CampaignId));
        LoadCharacters();
        LoadChoices();
        ActiveCharacterId = null;
        Content = new WelcomeViewModel();
        // The character shown last in this campaign comes back, if it is still there.
        if (LocalPreferences.CharacterId(SaveFile.Directory, CurrentCampaign.Id) is { } last
            && Characters.FirstOrDefault(c => c.Id == last) is { } character)
            SelectCharacter(character);
    }

    /// <summary>Reads the campaign's characters again, after a screen added, removed or changed one.</summary>
    public void RefreshCharacters() => LoadCharacters();

    private void LoadCharacters()
    {
        var characters = CampaignCharacters.Of(_db, CurrentCampaign.Id);
        Characters.Clear();
        SidebarCharacters.Clear();
        foreach (var character in characters)
        {
            Characters.Add(character);
            if (character.IsActive) SidebarCharacters.Add(character);
        }

        LoadMenus();
    }

    /// <summary>
    /// The Action Logs menu: everyone's log, then each character's, the first nine on Ctrl+1…9;
    /// the Counters menu: each character.
    /// </summary>
    private void LoadMenus()
    {
        foreach (var old in Hotkeys.Where(h => h.Command == OpenActionLogCommand).ToList())
            Hotkeys.Remove(old);
        ActionLogMenuEntries.Clear();
        CounterMenuEntries.Clear();

        ActionLogMenuEntries.Add(new CharacterMenuEntry { Header = "All Characters", IsStanding = true, Gesture = AllActionLogsGesture });
        foreach (var (character, index) in Characters.Select((c, i) => (c, i)))
        {
            var gesture = index < 9 ? new KeyGesture(Key.D1 + index, KeyModifiers.Control) : null;
            ActionLogMenuEntries.Add(new CharacterMenuEntry { Header = character.Label, Character = character, Gesture = gesture });
            CounterMenuEntries.Add(new CharacterMenuEntry { Header = character.Label, Character = character });
        }

        foreach (var entry in ActionLogMenuEntries.Where(e => e.Gesture is not null))
            Hotkeys.Add(new Hotkey { Gesture = entry.Gesture!, What = $"Action log: {entry.Header}", Command = OpenActionLogCommand, CommandParameter = entry });
    }

    /// <summary>Fills the campaign's condition and actor type lists.</summary>
    private void LoadChoices()
    {
        AvailableConditions.Clear();
        GroupedConditions.Clear();
        string? category = null;
        foreach (var condition in SheetActions.ConditionChoices(_db, CurrentCampaign.Id))
        {
            AvailableConditions.Add(condition);
            if (category is not null && condition.Category != category) GroupedConditions.Add(new Avalonia.Controls.Separator());
            GroupedConditions.Add(condition);
            category = condition.Category;
        }

        AvailableCharacterTypes.Clear();
        foreach (var type in _db.ActorTypes.Where(t => t.CampaignId == null || t.CampaignId == CurrentCampaign.Id).OrderBy(t => t.Label))
            AvailableCharacterTypes.Add(type);
    }

    /// <summary>Puts a theme on the app: System resolves the platform's colours to one of the four.</summary>
    private void ApplyTheme(string name)
    {
        _theme = name;
        SetVariant(name switch
        {
            "Light" => ThemeVariant.Light,
            "Dark" => ThemeVariant.Dark,
            "HighContrastLight" => AppThemes.HighContrastLight,
            "HighContrastDark" => AppThemes.HighContrastDark,
            _ => Application.Current?.PlatformSettings?.GetColorValues() is { } colors
                ? AppThemes.ForSystem(colors)
                : ThemeVariant.Default,
        });
    }

    private static void SetVariant(ThemeVariant variant)
    {
        if (Application.Current is { } app) app.RequestedThemeVariant = variant;
    }

    // ---- File and Login menus: save export and import, sheet import, peers, encounter workbooks,
    // sign-in. The file pickers stay in MainWindow; these take the path it picked.

    /// <summary>Copies the live save to <paramref name="path"/> with SQLite's backup API, which
    /// takes a consistent copy while the program has the save open.</summary>
    public void Export(string path)
    {
        try
        {
            // The backup writes into whatever database the target holds, so a file being
            // replaced goes first.
            File.Delete(path);
            using var source = new SqliteConnection(_db.Database.GetConnectionString());
            using var target = new SqliteConnection($"Data Source={path};Pooling=False");
            source.Open();
            target.Open();
            source.BackupDatabase(target);
            StatusText = $"Exported the save to {path}.";
        }
        catch (Exception ex) when (ex is SqliteException or IOException or UnauthorizedAccessException)
        {
            StatusText = $"The export failed: {ex.Message}";
        }
    }

    /// <summary>Imports another copy's save: the dialog fetches it, shows what the merge would do,
    /// and merges once confirmed; then the screens show the merged rows.</summary>
    [RelayCommand]
    private async Task Import()
    {
        if (Owner is not { } owner) return;
        var import = new SaveImportViewModel(SaveFile.Open);
        var window = new SaveImportWindow { DataContext = import };
        import.Close = window.Close;
        await window.ShowDialog(owner);
        if (import.HasApplied)
        {
            RefreshFromSync();
            StatusText = import.Status;
        }
    }

    /// <summary>Reads the sheet PDF at <paramref name="path"/> and opens the import dialog over it;
    /// a character it creates or updates is then selected.</summary>
    public async Task ImportCharacterSheet(string path)
    {
        Srd52CharacterSheet sheet;
        try
        {
            sheet = Srd52CharacterSheet.Load(path);
        }
        catch (Exception ex) when (ex is not OutOfMemoryException and not StackOverflowException)
        {
            // A file with no form, or no PDF at all, is refused with the reader's own reason.
            StatusText = ex is InvalidDataException ? ex.Message : $"{Path.GetFileName(path)} could not be read as a PDF: {ex.Message}";
            return;
        }

        var import = new ImportCharacterViewModel(_db, sheet, CampaignId);
        if (Owner is { } owner) await new ImportCharacterWindow { DataContext = import }.ShowDialog(owner);
        ShowImported(import);
    }

    /// <summary>After the import dialog: the character list again, and the imported character shown.</summary>
    public void ShowImported(ImportCharacterViewModel import)
    {
        if (import is not { HasImported: true, ImportedCharacterId: { } id }) return;
        RefreshCharacters();
        StatusText = $"Imported {import.CharacterName}.";
        SelectCharacter(Characters.FirstOrDefault(c => c.Id == id));
    }

    /// <summary>Fetches a sheet PDF from an address, then imports it as one picked from disk.</summary>
    [RelayCommand]
    private async Task ImportCharacterSheetFromUrl()
    {
        if (Owner is not { } owner) return;
        var fetch = new FetchSheetViewModel();
        var window = new FetchSheetWindow { DataContext = fetch };
        fetch.Close = window.Close;
        await window.ShowDialog(owner);
        if (fetch.FetchedPath is { } path) await ImportCharacterSheet(path);
    }

    /// <summary>The peers this copy has found or been given, to sync with one by one.</summary>
    [RelayCommand]
    private void ShowPeers()
    {
        var peers = new PeersViewModel(_discovery, _sync);
        var window = new PeersWindow { DataContext = peers };
        window.Closed += (_, _) => peers.Detach();
        if (Owner is { } owner) window.Show(owner);
    }

    /// <summary>Begins the encounter the workbook at <paramref name="path"/> describes, in this
    /// campaign; a workbook without its sheets is refused with the reader's message.</summary>
    public void ImportEncounterWorkbook(string path)
    {
        if (!EncounterWorkbook.TryRead(path, out var workbook, out var error))
        {
            StatusText = error;
            return;
        }

        var result = EncounterImport.Apply(_db, CampaignId, workbook!);
        StatusText = string.Join(" ", result.Notes);
        // A kept encounter screen goes on showing the encounter it had; this one is shown instead.
        ShowEncounter();
        _encounter!.RefreshFromDatabase();
        _encounter.SelectedEncounter = _encounter.EncounterHistory.FirstOrDefault(e => e.Id == result.EncounterId);
    }

    /// <summary>Writes a blank encounter workbook carrying this campaign's bestiary.</summary>
    public void WriteEncounterTemplate(string path)
    {
        try
        {
            EncounterWorkbook.WriteTemplate(_db, CampaignId, path);
            StatusText = $"Wrote an encounter template to {path}.";
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            StatusText = $"The template could not be written: {ex.Message}";
        }
    }

    /// <summary>Who is signed in on this machine, for the Login menu.</summary>
    [ObservableProperty]
    public partial string SignedInAs { get; set; } = string.Empty;

    [RelayCommand]
    private async Task SignIn()
    {
        StatusText = "Signing in: finish in the browser.";
        var (_, message) = await Auth0Login.SignInAsync(SaveFile.Directory);
        StatusText = message;
        ShowSignedIn();
    }

    [RelayCommand]
    private void SignOut()
    {
        StatusText = Auth0Login.SignOut(SaveFile.Directory);
        ShowSignedIn();
    }

    private void ShowSignedIn() =>
        SignedInAs = Auth0Login.Current(SaveFile.Directory) is { } session ? $"Signed in as {session.Display}" : "Not signed in";
}

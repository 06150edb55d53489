using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

/// <summary>
/// The main window. It registers the view model's hotkeys and fills the
/// action log and counter menus from the view model's entries, with a
/// separator after the standing entries. The commands live on the view model.
/// </summary>
public partial class MainWindow : Window
{
    private readonly RuledMenu _actionLogs;
    private readonly RuledMenu _counters;
    private System.Collections.ObjectModel.ObservableCollection<Hotkey>? _hotkeys;

    public MainWindow()
    {
        System.Console.WriteLine("=== MainWindow constructor called ===");

        InitializeComponent();
        _actionLogs = new RuledMenu(ActionLogsMenu);
        _counters = new RuledMenu(CountersMenu);

        // A new view model brings new entry lists and hotkeys, so the menus must unhook from the
        // old lists and the key bindings be rebuilt, or they would keep acting on the old one.
        DataContextChanged += (_, _) =>
        {
            FollowCharacterMenus();
            RegisterHotkeys();
        };

        // The constructor runs these once itself, because a DataContext set before the handler
        // above was attached raised no event for it.
        FollowCharacterMenus();
        RegisterHotkeys();

        // Bring the shown character's counter badges up to date each time
        // the window is activated.
        Activated += (_, _) =>
        {
            if ((DataContext as MainWindowViewModel)?.Content
                is PlayerCharacterViewModel character)
            {
                character.SyncCounterBadges();
            }
        };
    }

    private void RegisterHotkeys()
    {
        // Clearing first stops bindings from piling up across view model changes; with no view
        // model the window is left with no hotkeys.
        KeyBindings.Clear();

        // The action logs' hotkeys change with the campaign's characters, so the bindings are
        // rebuilt whenever the list changes.
        if (_hotkeys is not null) _hotkeys.CollectionChanged -= OnHotkeysChanged;
        _hotkeys = (DataContext as MainWindowViewModel)?.Hotkeys;
        if (_hotkeys is not null) _hotkeys.CollectionChanged += OnHotkeysChanged;

        if (DataContext is not MainWindowViewModel vm)
        {
            return;
        }

        foreach (Hotkey hotkey in vm.Hotkeys)
        {
            KeyBinding binding = new() { Gesture = hotkey.Gesture, Command = hotkey.Command };

            if (hotkey.CommandParameter is { } parameter)
            {
                binding.CommandParameter = parameter;
            }

            KeyBindings.Add(binding);
        }
    }

    private void OnHotkeysChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => RegisterHotkeys();

    // The File menu's file choices: the window picks the file, the view model does the rest.

    private async void OnExport(object? sender, RoutedEventArgs e)
    {
        if (DataContext is MainWindowViewModel vm && await SavePath("Export the save", Data.SaveFile.FileName) is { } path)
            vm.Export(path);
    }

    private async void OnImportCharacterSheet(object? sender, RoutedEventArgs e)
    {
        if (DataContext is MainWindowViewModel vm && await OpenPath("Import a character sheet", "PDF character sheet", "*.pdf") is { } path)
            await vm.ImportCharacterSheet(path);
    }

    private async void OnImportEncounterWorkbook(object? sender, RoutedEventArgs e)
    {
        if (DataContext is MainWindowViewModel vm && await OpenPath("Import an encounter workbook", "Excel workbook", "*.xlsx") is { } path)
            vm.ImportEncounterWorkbook(path);
    }

    private async void OnWriteEncounterTemplate(object? sender, RoutedEventArgs e)
    {
        if (DataContext is MainWindowViewModel vm && await SavePath("Write an encounter template", "encounter.xlsx") is { } path)
            vm.WriteEncounterTemplate(path);
    }

    private async Task<string?> OpenPath(string title, string kind, string pattern)
    {
        var files = await StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = title,
            FileTypeFilter = [new FilePickerFileType(kind) { Patterns = [pattern] }],
        });
        return files.FirstOrDefault()?.TryGetLocalPath();
    }

    private async Task<string?> SavePath(string title, string name)
    {
        var file = await StorageProvider.SaveFilePickerAsync(new FilePickerSaveOptions { Title = title, SuggestedFileName = name });
        return file?.TryGetLocalPath();
    }

    /// Points both menus at the entries of the current view model, or at
    /// nothing when there is none.
    private void FollowCharacterMenus()
    {
        MainWindowViewModel? vm = DataContext as MainWindowViewModel;

        _actionLogs.Follow(vm?.ActionLogMenuEntries);
        _counters.Follow(vm?.CounterMenuEntries);
    }

    /// Mirrors a list of menu entries into a menu's items, redrawn whenever
    /// the list changes. A separator goes before the first entry that is not
    /// standing, once a standing entry has come before it.
    private sealed class RuledMenu
    {
        private System.Collections.ObjectModel.ObservableCollection<CharacterMenuEntry>? _lines;
        private readonly System.Collections.ObjectModel.ObservableCollection<object>
            _items = [];

        public RuledMenu(MenuItem menu) => menu.ItemsSource = _items;

        public void Follow(System.Collections.ObjectModel.ObservableCollection<
            CharacterMenuEntry>? lines)
        {
            // Unhooking the old list keeps it from redrawing this menu after it has been replaced.
            if (_lines is { })
            {
                _lines.CollectionChanged -= OnLinesChanged;
            }

            _lines = lines;

            if (_lines is { })
            {
                _lines.CollectionChanged += OnLinesChanged;
            }

            Draw();
        }

        private void OnLinesChanged(
            object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) =>
            Draw();

        private void Draw()
        {
            // Each change rebuilds the whole menu, so every kind of list change is handled the
            // same way.
            _items.Clear();

            if (_lines is null)
            {
                return;
            }

            // Only one separator is ever added. For entries standing, standing, other, standing,
            // other it goes between the second and third, and none appears if no standing entry
            // comes first.
            bool standing = false;
            bool ruled = false;

            foreach (CharacterMenuEntry entry in _lines)
            {
                if (entry.IsStanding)
                {
                    standing = true;
                }
                else if (standing && !ruled)
                {
                    _items.Add(new Separator());
                    ruled = true;
                }

                _items.Add(entry);
            }
        }
    }
}

using System.Collections.ObjectModel;
using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace GameAccountant.ViewModels;

/// <summary>
/// The spell-library browser on the character sheet: every spell from
/// <see cref="Spell"/> (reference data), with
/// <see cref="ShowOnlyClassSpells"/> narrowing it to spells whose
/// <see cref="Spell.Classes"/> contains the character's class, and a text
/// filter layered on top. Rebuilt from the database on construction and on
/// <see cref="Refresh"/>.
/// </summary>
public partial class SpellsViewModel : ViewModelBase
{
    private readonly GameDb _db;
    private readonly Guid _characterId;
    private List<SpellRowViewModel> _allRows = [];

    public ObservableCollection<SpellRowViewModel> Rows { get; } = [];

    public SpellsViewModel(GameDb db, Character character)
    {
        _db = db;
        _characterId = character.Id;
        CharacterName = character.Name;
        CharacterClass = character.Class;
        LoadFromDatabase();
    }

    [ObservableProperty]
    public partial string CharacterName { get; set; } = string.Empty;

    [ObservableProperty]
    public partial string CharacterClass { get; set; } = string.Empty;

    [ObservableProperty]
    public partial string FilterText { get; set; } = string.Empty;

    [ObservableProperty]
    public partial bool ShowOnlyClassSpells { get; set; } = true;

    [RelayCommand]
    private void Refresh() => LoadFromDatabase();

    private void LoadFromDatabase()
    {
        var spells = _db.Spells.OrderBy(s => s.Level).ThenBy(s => s.Name).ToList();
        // Keyed by SpellId; ToDictionary throws if the query returns two rows for one spell.
        var known = _db.KnownSpells.Where(k => k.CharacterId == _characterId)
            .ToList().ToDictionary(k => k.SpellId);
        // Every library spell gets a row; a missing dictionary entry gives null, which the row
        // shows as not known.
        _allRows = spells.Select(s => new SpellRowViewModel(_db, _characterId, s, known.GetValueOrDefault(s.Id))).ToList();
        ApplyFilter();
    }

    private void ApplyFilter()
    {
        IEnumerable<SpellRowViewModel> filtered = _allRows;
        // An empty class turns the class filter off, since every string contains the empty string
        // and the check would add nothing.
        if (ShowOnlyClassSpells && CharacterClass.Length > 0)
        {
            // A substring match, so a class name contained inside another class name or word in
            // Spell.Classes also matches.
            filtered = filtered.Where(r => r.Classes.Contains(CharacterClass, StringComparison.OrdinalIgnoreCase));
        }
        if (!string.IsNullOrWhiteSpace(FilterText))
        {
            filtered = filtered.Where(r => r.Name.Contains(FilterText, StringComparison.OrdinalIgnoreCase));
        }
        // Rows is rebuilt from _allRows, so the row objects and their toggle state survive
        // filtering; only Refresh makes new ones.
        Rows.Clear();
        foreach (var row in filtered)
        {
            Rows.Add(row);
        }
    }

    partial void OnFilterTextChanged(string value) => ApplyFilter();
    partial void OnShowOnlyClassSpellsChanged(bool value) => ApplyFilter();
}

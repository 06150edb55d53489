using System.Collections.ObjectModel;
using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace GameAccountant.ViewModels;

/// <summary>
/// The spell-library browser on the character sheet: every spell of the
/// character's campaign (<see cref="CampaignContent.SpellsFor"/>) and those
/// the character knows, with
/// <see cref="ShowOnlyClassSpells"/> narrowing it to spells whose
/// <see cref="Spell.Classes"/> contains the character's class, and a text
/// filter layered on top. Rebuilt from the database on construction and on
/// <see cref="Refresh"/>.
/// </summary>
public partial class SpellsViewModel : ViewModelBase
{
    private readonly GameDb _db;
    private readonly Guid _characterId;
    private readonly Guid _campaignId;
    private List<SpellRowViewModel> _allRows = [];

    public ObservableCollection<SpellRowViewModel> Rows { get; } = [];

    public SpellsViewModel(GameDb db, Actor character)
    {
        _db = db;
        _characterId = character.Id;
        _campaignId = character.CampaignId;
        CharacterName = character.Label;
        CharacterClass = ClassNameOf(db, character.Id);
        LoadFromDatabase();
    }

    /// <summary>The name of a character's class, or empty: the class is kept as a row of its own,
    /// which the sheet names.</summary>
    internal static string ClassNameOf(GameDb db, Guid actorId)
    {
        var classId = db.GameCharacters.Where(g => g.ActorId == actorId).Select(g => g.ClassId).FirstOrDefault();
        return db.ActorClasses.Where(c => c.Id == classId).Select(c => c.Label).FirstOrDefault() ?? string.Empty;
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
        // Keyed by SpellId; ToDictionary throws if the query returns two rows for one spell.
        var known = _db.KnownSpells.Where(k => k.ActorId == _characterId)
            .ToList().ToDictionary(k => k.SpellId);
        var spells = CampaignContent.WithKnown(_db, CampaignContent.SpellsFor(_db, _campaignId), known.Keys);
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

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using System.Linq;
using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace GameAccountant.ViewModels;

/// <summary>
/// Counters for one character — any stored number the user wants a +/− button
/// on: uses of an ability, spell slots, charges, followers, savings, time.
/// </summary>
public partial class CountersViewModel : ViewModelBase
{
    private readonly GameDb _db;
    private readonly Guid _characterId;
    private readonly string _defaultCategory;

    public ObservableCollection<CounterRowViewModel> Rows { get; } = [];

    [ObservableProperty] private string _characterName = string.Empty;
    [ObservableProperty] private string _newCounterLabel = string.Empty;
    [ObservableProperty] private string _newCounterCategory = "Combat";

    /// <summary>
    /// Shown above the counter list — character name plus "counters" — so the
    /// reader knows whose sheet they're looking at.
    /// </summary>
    public string Title => $"{CharacterName} — counters";

    public static IReadOnlyList<string> Categories { get; } = CounterCategory.Choices;

    public CountersViewModel(GameDb db, Character character, string defaultCategory)
    {
        _db            = db;
        _characterId   = character.Id;
        _defaultCategory = defaultCategory;
        CharacterName    = character.Name;
        NewCounterCategory = defaultCategory;
        Refresh();
    }

    [RelayCommand]
    private void Refresh()
    {
        Rows.Clear();
        foreach (var c in Stored())
            Rows.Add(new CounterRowViewModel(_db, c, RemoveRow));
    }

    /// <summary>
    /// Picks up anything changed in the store: rebuilds the list when the
    /// counters differ, otherwise reloads each row in place.
    /// </summary>
    public void SyncFromStore()
    {
        // Rows are compared with the store by position, which works because both lists keep the
        // store's label order.
        var stored = Stored();
        // A different length or any id out of place means rows were added, removed or reordered,
        // so the list is rebuilt; otherwise each row reloads in place and stays bound.
        if (stored.Count != Rows.Count ||
            stored.Where((counter, i) => counter.Id != Rows[i].Counter.Id).Any())
        {
            Refresh();
            return;
        }
        foreach (var row in Rows)
            row.ReadFromCounter();
    }

    /// <summary>
    /// Sorted by label so Refresh and SyncFromStore see the same order.
    /// </summary>
    private List<Counter> Stored() =>
        _db.Counters
           .Where(c => c.CharacterId == _characterId)
           .OrderBy(c => c.Label)
           .ToList();

    [RelayCommand]
    private void AddCounter()
    {
        var label = NewCounterLabel.Trim();
        // A label that is empty after trimming adds nothing, and the entry box keeps its text.
        if (label.Length == 0) return;

        var counter = new Counter
        {
            Id         = Guid.CreateVersion7(),
            CharacterId = _characterId,
            Label      = label,
            Count      = 0,
            ShortLabel = label,
            DisplayTab = string.IsNullOrWhiteSpace(NewCounterCategory)
                          ? _defaultCategory : NewCounterCategory
        };
        _db.Counters.Add(counter);
        _db.SaveChanges();

        // The new row is appended at the end, not in label order, so until the next Refresh or
        // rebuild the list is out of order.
        Rows.Add(new CounterRowViewModel(_db, counter, RemoveRow));
        NewCounterLabel = string.Empty;
    }

    private void RemoveRow(CounterRowViewModel row)
    {
        // Inventory is released before the soft delete stamp is saved, so both go out in one
        // SaveChanges.
        InventoryCounters.Released(_db, row.Counter);
        // The counter is marked with a deletion time rather than removed from the set.
        row.Counter.DeletedUtc = DateTime.UtcNow;
        _db.SaveChanges();
        Rows.Remove(row);
    }
}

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

    /// <summary>Why the last label typed was not added; empty when it was.</summary>
    [ObservableProperty] private string _problem = string.Empty;

    /// <summary>
    /// Shown above the counter list — character name plus "counters" — so the
    /// reader knows whose sheet they're looking at.
    /// </summary>
    public string Title => $"{CharacterName} — counters";

    public static IReadOnlyList<string> Categories { get; } = CounterTab.Choices;

    public CountersViewModel(GameDb db, Actor character, string defaultCategory)
    {
        _db            = db;
        _characterId   = character.Id;
        _defaultCategory = defaultCategory;
        CharacterName    = character.Label;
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
           .Where(c => c.ActorId == _characterId)
           .OrderBy(c => c.Label)
           .ToList();

    [RelayCommand]
    private void AddCounter()
    {
        Problem = string.Empty;
        var label = NewCounterLabel.Trim();
        // A label that is empty after trimming adds nothing, and the entry box keeps its text.
        if (label.Length == 0) return;

        // CounterEditing.Add hands back a live counter of that name as it is, so a name already
        // on the list is refused rather than shown twice.
        if (Rows.Any(r => r.Counter.Label == label))
        {
            Problem = $"{CharacterName} already has a counter called \"{label}\".";
            return;
        }

        var counter = CounterEditing.Add(_db, _characterId, label, string.IsNullOrWhiteSpace(NewCounterCategory)
                          ? _defaultCategory : NewCounterCategory);
        _db.SaveChanges();

        // The new row is appended at the end, not in label order, so until the next Refresh or
        // rebuild the list is out of order.
        Rows.Add(new CounterRowViewModel(_db, counter, RemoveRow));
        NewCounterLabel = string.Empty;
    }

    private void RemoveRow(CounterRowViewModel row)
    {
        // Inventory is released before the soft delete stamp is saved, so both go out in one
        // SaveChanges; the counter is marked with a deletion time rather than removed from the set.
        CounterEditing.Remove(_db, row.Counter);
        _db.SaveChanges();
        Rows.Remove(row);
    }
}

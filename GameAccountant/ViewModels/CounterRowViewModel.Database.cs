using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using GameAccountant.Data;
using GameAccountant.Domain;
using Avalonia.Data.Converters;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace GameAccountant.ViewModels;

/// <summary>
/// One counter's label on the sheet, with +/− buttons that update and save
/// the count.
///
/// Optional hooks let the host run an associated command in place of the
/// plain "execute" decrement, log gains and spends, and show details.
/// </summary>
public partial class CounterRowViewModel : ObservableObject
{
    private readonly GameDb _db;
    private readonly Counter _counter;
    private readonly Action<CounterRowViewModel> _onDelete;
    private readonly Func<string, bool>? _tryExecuteAssociatedCommand;
    private readonly Action<CounterRowViewModel, CounterChange>? _onCounterLogged;
    private readonly Action? _onShowDetails;

    /// <summary>
    /// When true a Label/ShortLabel/Count change came from this object's own
    /// ReadFromCounter, so the change hooks skip the write-back that a
    /// hand-edit would trigger.
    /// </summary>
    private bool _isReloading;

    /// <summary>
    /// Turns a stored category key into its display name.
    /// </summary>
    public static readonly FuncValueConverter<string?, string?> CategoryLabel =
        new(value => CounterTab.Name(value ?? string.Empty));

    public static IReadOnlyList<string> Categories { get; } = CounterTab.Choices;

    public CounterRowViewModel(
        GameDb db,
        Counter counter,
        Action<CounterRowViewModel> onDelete,
        Func<string, bool>? tryExecuteAssociatedCommand = null,
        Action<CounterRowViewModel, CounterChange>? onCounterLogged = null,
        Action? onShowDetails = null)
    {
        _db                          = db;
        _counter                     = counter;
        _onDelete                     = onDelete;
        _tryExecuteAssociatedCommand  = tryExecuteAssociatedCommand;
        _onCounterLogged              = onCounterLogged;
        _onShowDetails                = onShowDetails;
        ReadFromCounter();
    }

    /// <summary>
    /// The backing counter in memory. CountersViewModel compares ids through
    /// this to spot a changed list.
    /// </summary>
    internal Counter Counter => _counter;

    /// <summary>
    /// Pulls the row's editable state back out of its backing counter.
    /// CountersViewModel calls this when it syncs with the store.
    /// </summary>
    internal void ReadFromCounter()
    {
        // Every property set below raises its change hook, and without this flag each would write
        // straight back to the counter and save.
        _isReloading = true;
        try
        {
            Label        = _counter.Label;
            ShortLabel  = _counter.ShortLabel;
            Count          = (int)_counter.CounterValue;
            // An empty stored tab falls back to a category worked out from the label, so older
            // counters still land on a tab.
            DisplayTab    = _counter.DisplayTab.Length == 0
                ? InventoryCounters.Classify(_counter.Label)
                : _counter.DisplayTab;
        }
        finally
        {
            // Cleared in finally so a throwing setter can't leave the row ignoring later hand
            // edits for good.
            _isReloading = false;
        }
    }

    [ObservableProperty]
    private string _displayTab = string.Empty;

    public string DisplayTabName => CounterTab.Name(DisplayTab);

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DisplayText))]
    private string _label = string.Empty;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DisplayText))]
    private string _shortLabel = string.Empty;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DisplayText))]
    private int _count;

    /// <summary>
    /// Count as shown on the sheet: the short label once one is set, the long
    /// label otherwise, followed by the count.
    /// </summary>
    public string DisplayText => $"{(string.IsNullOrWhiteSpace(ShortLabel) ? Label : ShortLabel)}: {Count}";

    [RelayCommand]
    private void Increment() => Count++;

    [RelayCommand]
    private void Decrement()
    {
        if (Count > 0) Count--;
    }

    [RelayCommand]
    private void Delete() => _onDelete(this);

    [RelayCommand]
    private void ExecuteCounter()
    {
        // A host callback returning true has taken over the press, and the count is left alone;
        // with no callback or false it falls back to a plain decrement.
        if (_tryExecuteAssociatedCommand?.Invoke(Label) == true)
            return;

        if (Count > 0) Count--;
    }

    [RelayCommand]
    private void IncrementAndLog()
    {
        Count++;
        _onCounterLogged?.Invoke(this, CounterChange.Gained);
    }

    [RelayCommand]
    private void DecrementAndLog()
    {
        // A spend at zero is still reported as NothingLeft, but the count stays put.
        if (Count <= 0)
        {
            // Nothing to spend - still counts as an occurrence so the log
            // reflects the attempt instead of silently passing.
            _onCounterLogged?.Invoke(this, CounterChange.NothingLeft);
            return;
        }
        Count--;
        _onCounterLogged?.Invoke(this, CounterChange.Spent);
    }

    [RelayCommand]
    private void ShowDetails() => _onShowDetails?.Invoke();

    partial void OnDisplayTabChanged(string value)
    {
        // During a reload only the derived name needs refreshing, and nothing is written.
        if (_isReloading) { OnPropertyChanged(nameof(DisplayTabName)); return; }
        // A blank tab is refused by putting back the stored one; that reassignment reruns this
        // hook with a non-blank value and saves nothing new.
        if (string.IsNullOrWhiteSpace(value)) { DisplayTab = _counter.DisplayTab; return; }
        _counter.DisplayTab = value;
        _db.SaveChanges();
        OnPropertyChanged(nameof(DisplayTabName));
    }

    partial void OnLabelChanged(string value)
    {
        if (_isReloading) return;
        // A name another counter of this character holds is not saved; typing on ("Ki" on the way
        // to "Ki Points") saves the first free one, and the next reload shows what is stored.
        if (CounterEditing.NameTaken(_db, _counter, value)) return;
        _counter.Label = value;
        _db.SaveChanges();
    }

    partial void OnShortLabelChanged(string value)
    {
        if (_isReloading) return;
        _counter.ShortLabel = value;
        _db.SaveChanges();
    }

    partial void OnCountChanged(int value)
    {
        if (_isReloading) return;
        // A negative count is clamped to zero by setting Count again, which re-enters this hook
        // with 0 and does the save there.
        if (value < 0)
        {
            Count = 0;
            return;
        }
        _counter.CounterValue = value;
        // Runs before SaveChanges so any inventory adjustment is saved in the same call as the new
        // count.
        InventoryCounters.MatchInventory(_db, _counter);
        _db.SaveChanges();
    }
}

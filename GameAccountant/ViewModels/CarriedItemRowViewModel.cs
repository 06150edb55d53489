using System;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant.ViewModels;
/// <summary>
/// Live editor view-model for one carried inventory stack.
/// Keeps a reference to the tracked <see cref="InventoryItem"/>,
/// so every property setter writes through to the model and saves
/// immediately: if you change a value it is saved.
/// </summary>
public partial class CarriedItemRowViewModel : ObservableObject
{
    private readonly GameDb _db;
    private readonly InventoryItem _item;
    private readonly MagicItem? _magic;
    private readonly Action<CarriedItemRowViewModel> _onDelete;
    private readonly Action _onChanged;
    /// <summary>
    /// While set, the change handlers skip writing to the model and saving, so values can be pushed
    /// into properties without echoing back.
    /// </summary>
    private bool _isLoading;

    /// <summary>
    /// Shows one carried entry; the values are loaded with the change handlers quiet, so building
    /// the row writes nothing.
    /// </summary>
    public CarriedItemRowViewModel(GameDb db, InventoryItem item, MagicItem? magic,
        Action<CarriedItemRowViewModel> onDelete, Action onChanged)
    {
        _db = db;
        _item = item;
        _magic = magic;
        _onDelete = onDelete;
        _onChanged = onChanged;
        _isLoading = true;
        Name = item.Label;
        Description = item.Description;
        Notes = item.Notes;
        Weight = item.Weight;
        Count = item.Count;
        ChargesRemaining = item.ChargesRemaining;
        CostText = ItemMoney.Format(item.CostCopper);
        IsTracked = item.CounterId != null;
        _isLoading = false;
    }
    [ObservableProperty] private bool _isTracked;
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(LineWeightText))]
    [NotifyPropertyChangedFor(nameof(LineValueText))]
    private int _count;
    [ObservableProperty] private string _name = string.Empty;
    [ObservableProperty] private string _description = string.Empty;
    [ObservableProperty] private string _notes = string.Empty;
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(LineWeightText))]
    private double _weight;
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(LineValueText))]
    private string _costText = string.Empty;

    /// <summary>Whether this carried stack is a magic item.</summary>
    public bool IsMagic => _magic != null;

    /// <summary>Description of the magic item; empty for ordinary rows.</summary>
    public string MagicText => _magic != null ? MagicItemText.Describe(_magic) : string.Empty;

    /// <summary>Whether the magic item has charges.</summary>
    public bool HasCharges => _magic is { Charges: > 0 };

    /// <summary>"of {n}" &#8212; the fixed maximum, shown beside the editable count.</summary>
    public string ChargeCapacityText => _magic != null ? $"of {_magic.Charges}" : string.Empty;

    /// <summary>
    /// The item's maximum charges, or 0 for ordinary rows.
    /// Not an observable property; it is fixed once the row is built.
    /// </summary>
    public int ChargeCapacity => _magic?.Charges ?? 0;

    /// <summary>
    /// The editable currently-remaining count of the item's charges.
    /// </summary>
    [ObservableProperty]
    private int _chargesRemaining;

    internal InventoryItem Item => _item;

    public string LineWeightText => ItemMoney.FormatWeight(Weight * Count);
    /// <summary>
    /// Reads the model's cost, not CostText, so it only changes once a parse succeeds; e.g. 150
    /// copper × 3 formats 450 copper.
    /// </summary>
    public string LineValueText => ItemMoney.Format(_item.CostCopper * Count);

    private void Save()
    {
        _db.SaveChanges();
        _onChanged();
    }

    [RelayCommand] private void Increment() => Count++;
    [RelayCommand] private void Decrement()
    {
        // Stops at zero; Increment has no upper limit.
        if (Count > 0) Count--;
    }

    [RelayCommand]
    private void Delete() => _onDelete(this);

    partial void OnIsTrackedChanged(bool value)
    {
        if (_isLoading) return;
        if (value) InventoryCounters.Track(_db, _item);
        else InventoryCounters.Untrack(_db, _item);
        _db.SaveChanges();
        // Track or Untrack can change the stored count, so Count is reloaded with handlers
        // suppressed to avoid MatchCounter and a second save.
        _isLoading = true;
        try { Count = _item.Count; } finally { _isLoading = false; }
        _onChanged();
    }

    partial void OnChargesRemainingChanged(int value)
    {
        if (_isLoading) return;
        _item.ChargesRemaining = value;
        Save();
    }

    partial void OnCountChanged(int value)
    {
        if (_isLoading) return;
        // Reassigning re-enters this handler with 0, which saves; returning avoids saving twice.
        if (value < 0) { Count = 0; return; }
        _item.Count = value;
        // Runs before Save so the counter change and the count are committed together.
        InventoryCounters.MatchCounter(_db, _item);
        Save();
    }
    partial void OnNameChanged(string value)
    {
        // Blank names, and names another item of the character holds, are ignored, so the model
        // keeps its previous name while the box shows the text.
        if (_isLoading || string.IsNullOrWhiteSpace(value)
            || _db.InventoryItems.Any(i => i.Id != _item.Id && i.ActorId == _item.ActorId && i.Label == value.Trim())) return;
        _item.Label = value.Trim();
        Save();
    }
    partial void OnDescriptionChanged(string value)
    {
        if (_isLoading) return;
        _item.Description = value;
        Save();
    }
    partial void OnNotesChanged(string value)
    {
        if (_isLoading) return;
        _item.Notes = value;
        Save();
    }
    partial void OnWeightChanged(double value)
    {
        if (_isLoading) return;
        _item.Weight = value;
        Save();
    }
    partial void OnCostTextChanged(string value)
    {
        if (_isLoading) return;
        // Unparsable text leaves the stored cost unchanged.
        if (!ItemMoney.TryParse(value, out var copper)) return;
        _item.CostCopper = copper;
        // The attribute notification fired before the model was updated, so it is raised again
        // here.
        OnPropertyChanged(nameof(LineValueText));
        Save();
    }
}

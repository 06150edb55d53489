using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels;

/// <summary>
/// Manages the carried inventory of the selected character.
/// Lists all characters for selection; the inventory shown is the selected one's.
/// </summary>
public partial class InventoryViewModel : ViewModelBase
{
    private readonly GameDb _db;
    private readonly Guid _campaignId;

    // Magic items, by id, to show each item's charges.
    private Dictionary<Guid, MagicItem> _magic = new();

    public InventoryViewModel(GameDb db, Guid campaignId)
    {
        _db = db;
        _campaignId = campaignId;
        // Magic must load before the selection is set, since selecting loads carried rows that
        // read charges from it.
        LoadMagic();
        LoadCharacters();
        LoadLibrary();
        SelectedCharacter = Characters.FirstOrDefault();
    }

    private void LoadMagic() =>
        _magic = _db.MagicItems.ToDictionary(m => m.Id);

    private MagicItem? MagicFor(Guid? id) =>
        id is { } i && _magic.TryGetValue(i, out var m) ? m : null;

    public ObservableCollection<Actor> Characters { get; } = new();

    [ObservableProperty]
    private Actor? selectedCharacter;

    public ObservableCollection<CarriedItemRowViewModel> Carried { get; } = new();
    public ObservableCollection<AvailableItemRowViewModel> Library { get; } = new();

    [ObservableProperty]
    private string filterText = string.Empty;

    [ObservableProperty]
    private string newItemName = string.Empty;

    [ObservableProperty]
    private string newItemDescription = string.Empty;

    [ObservableProperty]
    private string newItemWeight = string.Empty;

    [ObservableProperty]
    private string newItemCost = string.Empty;

    [ObservableProperty]
    private bool alsoAddToLibrary = true;

    [ObservableProperty]
    private string status = string.Empty;

    /// <summary>True once a character is chosen.</summary>
    public bool HasCharacter => SelectedCharacter is not null;

    /// <summary>True when the selected character is carrying anything at all.</summary>
    public bool HasCarried => Carried.Count > 0;

    public string CarriedSummary => Carried.Count == 0
        ? "Carrying nothing."
        : $"{Carried.Sum(r => r.Count)} in {Carried.Count} kind{(Carried.Count == 1 ? string.Empty : "s")}";

    /// <summary>The carried kit's total weight.</summary>
    public string TotalWeightText => ItemMoney.FormatWeight(Carried.Sum(r => r.Weight * r.Count));

    /// <summary>The carried kit's total worth.</summary>
    public string TotalValueText => ItemMoney.Format(Carried.Sum(r => r.Item.CostCopper * r.Count));

    /// <summary>Re-read after the database has changed underneath this view.
    /// Holds on to whichever character was selected, where it still exists.</summary>
    public void RefreshFromDatabase()
    {
        // Only the id is kept, since LoadCharacters replaces every Actor instance; matching by
        // id reselects the same character, or falls back to the first, or null when none remain.
        var selected = SelectedCharacter?.Id;
        // Magic items load before the library and carried rows, because those rows look up their
        // magic item while being built.
        LoadMagic();
        LoadCharacters();
        // Setting the selection already reloads the carried list when it changes; LoadCarried
        // below covers the case where the same character stays selected.
        SelectedCharacter = Characters.FirstOrDefault(c => c.Id == selected)
            ?? Characters.FirstOrDefault();
        LoadLibrary();
        LoadCarried();
    }

    partial void OnSelectedCharacterChanged(Actor? value)
    {
        OnPropertyChanged(nameof(HasCharacter));
        LoadCarried();
    }

    partial void OnFilterTextChanged(string value) => LoadLibrary();

    private void LoadCharacters()
    {
        Characters.Clear();
        foreach (var c in CampaignCharacters.Of(_db, _campaignId))
            Characters.Add(c);
    }

    private void LoadLibrary()
    {
        Library.Clear();
        var filter = FilterText.Trim();
        // An empty filter lists the whole catalogue; otherwise a name or description containing
        // the text matches, e.g. "rope" matches "Silk rope".
        foreach (var i in _db.AvailableItems
            .Where(i => filter.Length == 0
                || EF.Functions.Like(i.Label, $"%{filter}%")
                || EF.Functions.Like(i.Description, $"%{filter}%"))
            .OrderBy(i => i.Label)
            .ToList())
        {
            Library.Add(new AvailableItemRowViewModel(i, MagicFor(i.MagicItemId), AddFromLibrary));
        }
    }

    private void LoadCarried()
    {
        Carried.Clear();
        if (SelectedCharacter is not null)
        {
            foreach (var row in _db.InventoryItems
                .Where(i => i.ActorId == SelectedCharacter.Id)
                .OrderBy(i => i.Label)
                .ToList())
            {
                Carried.Add(new CarriedItemRowViewModel(_db, row,
                    MagicFor(row.MagicItemId), RemoveRow, NotifyTotals));
            }
        }
        // Totals are raised even when no character is selected, so the summary shows "Carrying
        // nothing." and zero totals.
        NotifyTotals();
    }

    private void NotifyTotals()
    {
        OnPropertyChanged(nameof(HasCarried));
        OnPropertyChanged(nameof(CarriedSummary));
        OnPropertyChanged(nameof(TotalWeightText));
        OnPropertyChanged(nameof(TotalValueText));
    }

    private void AddFromLibrary(AvailableItem item)
    {
        if (Give(item.Label, item.Description, item.Weight, item.CostCopper, item.MagicItemId))
            Status = $"Gave {SelectedCharacter?.Label} {item.Label}.";
    }

    /// <summary>
    /// Gives the selected character an item, merging into an existing row of the same
    /// name rather than adding a duplicate. The row keeps its own copy of the
    /// description, weight and cost it was given with.
    /// </summary>
    private bool Give(string name, string description, double weight, int costCopper,
        Guid? magicItemId = null)
    {
        if (SelectedCharacter is null)
        {
            Status = "Choose a character first.";
            return false;
        }

        var trimmed = name.Trim();
        if (trimmed.Length == 0)
        {
            Status = "An item needs a name.";
            return false;
        }

        Inventory.Give(_db, SelectedCharacter.Id, trimmed, description, weight, costCopper, magicItemId);
        LoadCarried();
        return true;
    }

    [RelayCommand]
    private void AddNewItem()
    {
        var name = NewItemName.Trim();
        if (name.Length == 0)
        {
            Status = "An item needs a name.";
            return;
        }

        var description = NewItemDescription.Trim();
        // Unparseable weight or cost is taken as 0 rather than refusing the item.
        var weight = double.TryParse(NewItemWeight, out var w) ? w : 0;
        var costCopper = ItemMoney.TryParse(NewItemCost, out var c) ? c : 0;

        // When the give fails, the status it set is kept and the fields stay filled so the entry
        // can be corrected.
        if (!Give(name, description, weight, costCopper))
            return;

        // The library is only offered the item after a successful give; the && skips AddToLibrary
        // when the option is off.
        Status = AlsoAddToLibrary && AddToLibrary(name, description, weight, costCopper)
            ? $"Gave {SelectedCharacter?.Label} {name}, and added it to the library."
            : $"Gave {SelectedCharacter?.Label} {name}.";

        NewItemName = string.Empty;
        NewItemDescription = string.Empty;
        NewItemWeight = string.Empty;
        NewItemCost = string.Empty;
    }

    private bool AddToLibrary(string name, string description, double weight, int costCopper)
    {
        if (!Inventory.AddToLibrary(_db, _campaignId, name, description, weight, costCopper))
            return false;
        LoadLibrary();
        return true;
    }

    private void RemoveRow(CarriedItemRowViewModel row)
    {
        // Soft delete: the row stays in the database so a later give of the same name can revive
        // it, and its counter is set aside with it.
        Inventory.Remove(_db, row.Item);
        Carried.Remove(row);
        Status = $"Removed {row.Name}.";
        NotifyTotals();
    }
}

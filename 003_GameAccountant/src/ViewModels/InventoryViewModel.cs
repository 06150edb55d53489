using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GameAccountant.Data;
using GameAccountant.Domain;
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

    // Magic items, by id, to show each item's charges.
    private Dictionary<Guid, MagicItem> _magic = new();

    public InventoryViewModel(GameDb db)
    {
        _db = db;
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

    /// <summary>
    /// A row with no magic item, or one not found, gets 0 charges.
    /// </summary>
    private int FullCharges(Guid? magicItemId) => MagicFor(magicItemId)?.Charges ?? 0;

    public ObservableCollection<Character> Characters { get; } = new();

    [ObservableProperty]
    private Character? selectedCharacter;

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
        // Only the id is kept, since LoadCharacters replaces every Character instance; matching by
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

    partial void OnSelectedCharacterChanged(Character? value)
    {
        OnPropertyChanged(nameof(HasCharacter));
        LoadCarried();
    }

    partial void OnFilterTextChanged(string value) => LoadLibrary();

    private void LoadCharacters()
    {
        Characters.Clear();
        foreach (var c in _db.Characters.OrderBy(c => c.Name).ToList())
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
                || EF.Functions.Like(i.Name, $"%{filter}%")
                || EF.Functions.Like(i.Description, $"%{filter}%"))
            .OrderBy(i => i.Name)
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
            foreach (var row in _db.ActorInventories
                .Where(i => i.ActorId == SelectedCharacter.Id)
                .OrderBy(i => i.Name)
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
        if (Give(item.Name, item.Description, item.Weight, item.CostCopper, item.MagicItemId))
            Status = $"Gave {SelectedCharacter?.Name} {item.Name}.";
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

        var actorId = SelectedCharacter.Id;
        // Local is searched first so a row added or changed but not yet saved in this context is
        // found; the database query ignores filters so soft-deleted rows are seen too.
        var existing = _db.ActorInventories.Local.FirstOrDefault(i =>
                i.ActorId == actorId && i.Name == trimmed)
            ?? _db.ActorInventories.IgnoreQueryFilters().FirstOrDefault(i =>
                i.ActorId == actorId && i.Name == trimmed);

        if (existing is not null)
        {
            // A soft-deleted row with this name is revived rather than added again, so the actor
            // never gets two rows of one name. It is reset as if new: count 0 before the increment
            // below, and fresh details and full charges from this give.
            if (existing.DeletedUtc is not null)
            {
                existing.DeletedUtc = null;
                existing.Count = 0;
                existing.Description = description;
                existing.Weight = weight;
                existing.CostCopper = costCopper;
                existing.MagicItemId = magicItemId;
                existing.ChargesRemaining = FullCharges(magicItemId);
            }
            existing.Count++;
        }
        else
        {
            _db.ActorInventories.Add(new ActorInventory
            {
                MagicItemId = magicItemId,
                ChargesRemaining = FullCharges(magicItemId),
                Id = Guid.CreateVersion7(),
                ActorId = actorId,
                Name = trimmed,
                Description = description,
                Weight = weight,
                CostCopper = costCopper,
                Count = 1
            });
        }

        _db.SaveChanges();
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
            ? $"Gave {SelectedCharacter?.Name} {name}, and added it to the library."
            : $"Gave {SelectedCharacter?.Name} {name}.";

        NewItemName = string.Empty;
        NewItemDescription = string.Empty;
        NewItemWeight = string.Empty;
        NewItemCost = string.Empty;
    }

    private bool AddToLibrary(string name, string description, double weight, int costCopper)
    {
        // Same lookup as in Give: unsaved entries first, then the database including soft-deleted
        // ones.
        var existing = _db.AvailableItems.Local.FirstOrDefault(i => i.Name == name)
            ?? _db.AvailableItems.IgnoreQueryFilters().FirstOrDefault(i => i.Name == name);

        if (existing is not null)
        {
            // A live entry of this name is left untouched and false is returned, so the caller
            // reports only the give. A revived entry keeps its old description, weight and cost.
            if (existing.DeletedUtc is null)
                return false;
            existing.DeletedUtc = null;
        }
        else
        {
            _db.AvailableItems.Add(new AvailableItem
            {
                Id = Guid.CreateVersion7(),
                CampaignId = _db.CurrentCampaignId,
                Name = name,
                Description = description,
                Weight = weight,
                CostCopper = costCopper
            });
        }

        _db.SaveChanges();
        LoadLibrary();
        return true;
    }

    private void RemoveRow(CarriedItemRowViewModel row)
    {
        // Untracking happens before the soft delete and save, so the row is no longer followed by
        // the counters once it is gone.
        InventoryCounters.Untrack(_db, row.Item);
        // Soft delete: the row stays in the database so a later give of the same name can revive
        // it.
        row.Item.DeletedUtc = DateTime.UtcNow;
        _db.SaveChanges();
        Carried.Remove(row);
        Status = $"Removed {row.Name}.";
        NotifyTotals();
    }
}

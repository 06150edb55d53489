using System;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace GameAccountant.ViewModels;

/// <summary>
/// One catalog entry in the bazaar sheet's Items tab — name, weight, price. A magic entry also carries its
/// magic record, whose description and properties are shown alongside the catalog entry.
/// </summary>
public partial class AvailableItemRowViewModel : ObservableObject
{
    private readonly AvailableItem _item;
    private readonly MagicItem? _magic;
    private readonly Action<AvailableItem> _onAdd;

    /// <summary>
    /// magic is null for a plain item; IsMagic, MagicText and BodyText all fall back to the catalog
    /// entry then.
    /// </summary>
    public AvailableItemRowViewModel(AvailableItem item, MagicItem? magic, Action<AvailableItem> onAdd)
    {
        _item = item;
        _magic = magic;
        _onAdd = onAdd;
    }

    /// <summary>The catalog entry this row shows.</summary>
    internal AvailableItem Item => _item;

    /// <summary>Name, bold at the head of the line.</summary>
    public string Name => _item.Label;

    /// <summary>The catalog description as it stands.</summary>
    public string Description => _item.Description;

    /// <summary>Weight as formatted by <see cref="ItemMoney.FormatWeight"/>.</summary>
    public string WeightText => ItemMoney.FormatWeight(_item.Weight);

    /// <summary>
    /// Cost in copper as formatted by ItemMoney.Format; the catalog stores prices in copper, not
    /// gold.
    /// </summary>
    public string CostText => ItemMoney.Format(_item.CostCopper);

    /// <summary>Weight, then cost — "1,000 lb. · 2 gp".</summary>
    public string DetailText => WeightText + "  ·  " + CostText;

    /// <summary>True when this shelf entry also qualifies as a magic item — the view shows the magic line.</summary>
    public bool IsMagic => _magic != null;

    /// <summary>The magic line —
    /// <see cref="MagicItemText.Describe(GameAccountant.Domain.MagicItem)"/> — or empty for a plain item.</summary>
    public string MagicText => _magic == null ? string.Empty : MagicItemText.Describe(_magic);

    /// <summary>The body text under the head line — a magic entry's properties when it has any, otherwise the
    /// catalog description.</summary>
    public string BodyText => _magic?.Properties is { Length: > 0 } properties ? properties : _item.Description;

    /// <summary>
    /// Generates AddCommand; the row holds no list of its own, so adding goes through the callback
    /// the owner passed in.
    /// </summary>
    [RelayCommand]
    private void Add() => _onAdd(_item);
}

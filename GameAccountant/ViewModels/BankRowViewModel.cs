/*
 * Builds one purse's row by pairing each coinage with that owner's holding, if any, and wrapping
 * the pair in a cell. A cell edit refreshes the row total and then calls the caller's callback.
 * The total is summed in copper and shown in gold.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant.ViewModels;

/// <summary>
/// One account strip in the purse-tracking pane — the purse name and one
/// <see cref="CoinCellViewModel"/> per <see cref="MonetaryItem"/> on file, with the row's total in gold.
/// </summary>
public class BankRowViewModel : ObservableObject
{
    public BankRowViewModel(
        GameAccountant.Data.GameDb db,
        Actor owner,
        IReadOnlyList<MonetaryItem> coinages,
        IReadOnlyList<BankAsset> holdings,
        Action changed)
    {
        Name = owner.Label;
        foreach (var coinage in coinages)
        {
            // When the purse has no holding for this coinage, row is null and the cell starts at
            // zero.
            var row = holdings.FirstOrDefault(h => h.MonetaryItemId == coinage.Id);
            Cells.Add(new CoinCellViewModel(db, owner.Id, coinage, row, () =>
            {
                // TotalText is computed, not stored, so it must be re-announced after each cell
                // edit.
                OnPropertyChanged(nameof(TotalText));
                changed();
            }));
        }
    }

    public ObservableCollection<CoinCellViewModel> Cells { get; } = new();

    public string Name { get; }
    public long CopperTotal => Cells.Sum(c => c.CopperTotal);
    public string TotalText => GoldText(CopperTotal);

    /// <summary>
    /// "0.##" rounds to at most two decimals and drops trailing zeros; the invariant culture always
    /// gives a dot separator.
    /// </summary>
    public static string GoldText(long copper) => (copper / (double)ItemMoney.CopperPerGold).ToString("0.##", CultureInfo.InvariantCulture) + " gp";
}

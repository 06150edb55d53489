using System;
using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant.ViewModels;

/// <summary>One currency's cell in a bank account row — editable quantity, plus the copper value it
/// contributes to the row total. Keyed by <see cref="MonetaryItem"/> (never a currency code string).</summary>
public partial class CoinCellViewModel : ObservableObject
{
    private readonly GameDb _db;
    private readonly Guid _actorId;
    private readonly Action _changed;
    private BankAsset? _row;
    private readonly bool _initializing;

    public CoinCellViewModel(GameDb db, Guid actorId, MonetaryItem coinage, BankAsset? row, Action changed)
    {
        _db = db;
        _actorId = actorId;
        _row = row;
        _changed = changed;
        // Set while the loaded quantity is assigned, so building the cell neither writes to the
        // database nor logs an audit entry.
        _initializing = true;
        Coinage = coinage;
        Quantity = row?.Quantity ?? 0;
        _initializing = false;
    }

    public MonetaryItem Coinage { get; }

    /// <summary>
    /// Widened to long before multiplying so a large quantity times the copper value cannot
    /// overflow int.
    /// </summary>
    public long CopperTotal => (long)Quantity * Coinage.CopperValue;

    [ObservableProperty]
    public partial int Quantity { get; set; }

    partial void OnQuantityChanged(int value)
    {
        if (_initializing) return;
        // Create the holding row if this purse currency didn't have one before.
        _row ??= BankLedger.HoldingFor(_db, _actorId, Coinage.Id);
        // A soft-deleted holding counts as zero, so restoring it with 5 audits a change of +5, not
        // the difference from its old quantity.
        var old = _row.DeletedUtc is null ? _row.Quantity : 0;
        _row.DeletedUtc = null;
        _row.Quantity = value;
        // An edit back to the same number still saves the revived row but logs nothing.
        if (value != old)
            BankLedger.Audit(_db, _actorId, Coinage.Id, value - old, value, false, _actorId);
        _db.SaveChanges();
        // Runs after SaveChanges, so listeners see the stored value.
        _changed();
    }
}

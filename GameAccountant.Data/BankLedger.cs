using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// The one doorway into the bank ledger. Every place that changes a holding writes its row and its
/// audit row through here. This includes the side of a transfer that only another ledger can see.
/// </summary>
public static class BankLedger
{
    /// <summary>
    /// The holding a coin sits in. It is created empty if nothing has touched it before. A trashed
    /// holding is found rather than duplicated. One purse per coin, the actor's own.
    /// </summary>
    public static BankAsset HoldingFor(GameDb db, Guid actorId, Guid monetaryItemId)
    {
        ArgumentNullException.ThrowIfNull(db);
        // The change tracker's local cache is checked first, so a holding added earlier in the
        // same unsaved unit of work is reused and not added a second time.
        return db.BankAssets.Local.FirstOrDefault(a => a.ActorId == actorId && a.MonetaryItemId == monetaryItemId)
            // query filters are ignored after the cache - a trashed purse is found, not duplicated
            ?? db.BankAssets.IgnoreQueryFilters().FirstOrDefault(a => a.ActorId == actorId && a.MonetaryItemId == monetaryItemId)
            ?? db.BankAssets.Add(new BankAsset { Id = Guid.CreateVersion7(), ActorId = actorId, MonetaryItemId = monetaryItemId }).Entity;
    }

    /// <param name="change">the signed amount taken from the holding (negative = moved out)</param>
    /// <param name="balance">the holding's balance after the change</param>
    public static void Audit(GameDb db, Guid actorId, Guid monetaryItemId, int change, int balance, bool isTransfer, Guid initiatedBy)
    {
        ArgumentNullException.ThrowIfNull(db);
        var campaignId = db.Actors.AsNoTracking().Where(a => a.Id == actorId).Select(a => (Guid?)a.CampaignId).FirstOrDefault();
        // GameTime is the campaign's in-game clock at the moment of posting. If the actor is not
        // found, the lookup of the campaign comes back empty.
        var now = db.Campaigns.AsNoTracking().Where(c => c.Id == campaignId).Select(c => c.GameTime).FirstOrDefault();
        db.BankTransactions.Add(new BankTransaction
        {
            Id = Guid.CreateVersion7(), ActorId = actorId, MonetaryItemId = monetaryItemId,
            QuantityChange = change, Balance = balance, IsTransfer = isTransfer,
            InitiatedByActorId = initiatedBy, TimestampUtc = DateTime.UtcNow, GameTime = now,
        });
    }

    /// <summary>
    /// Moves money from one actor's purse into another's, with a row and an audit row on each side.
    /// Nothing checks that the funds are there.
    /// </summary>
    public static void MoveCoins(GameDb db, Guid fromActorId, Guid toActorId, Guid monetaryItemId, int quantity)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentOutOfRangeException.ThrowIfNegative(quantity);
        var from = HoldingFor(db, fromActorId, monetaryItemId);
        var to = HoldingFor(db, toActorId, monetaryItemId);
        // a trashed purse that receives coins is brought back
        to.DeletedUtc = null;

        // Because nothing checks the funds, the sender's quantity can go below zero. The audit row
        // records that balance as it stands.
        from.Quantity -= quantity;
        to.Quantity += quantity;
        Audit(db, fromActorId, monetaryItemId, -quantity, from.Quantity, true, fromActorId);
        // Both audit rows name the sender as the initiator, so the receiver's row shows who sent
        // the coins.
        Audit(db, toActorId, monetaryItemId, quantity, to.Quantity, true, fromActorId);
    }

    /// <summary>
    /// Changes coins into gold inside one actor's own purse. The actor gets the whole gold pieces the
    /// quantity is worth, and any copper left over is posted as change. Only the coin changes, so no
    /// value is in play.
    /// </summary>
    public static (int GoldGained, int CopperChange) ConvertToGold(GameDb db, Guid actorId, Guid monetaryItemId, int quantity)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentOutOfRangeException.ThrowIfNegativeOrZero(quantity);
        var from = db.MonetaryItems.AsNoTracking().Single(m => m.Id == monetaryItemId);
        var gold = db.MonetaryItems.AsNoTracking().SingleOrDefault(m => m.Id == MonetaryItem.GoldId)
            ?? throw new InvalidOperationException("There is no gold coin to change into.");
        if (from.Id == gold.Id) throw new InvalidOperationException("That is already gold.");

        var held = HoldingFor(db, actorId, monetaryItemId);
        // A trashed purse counts as empty, so the message shows 0 for it.
        if (held.DeletedUtc is not null || held.Quantity < quantity)
            throw new InvalidOperationException($"The purse holds only {(held.DeletedUtc is null ? held.Quantity : 0)} {from.Abbreviation}.");

        // The multiplication is widened to long so a large quantity times a coin's copper value
        // cannot overflow before the division.
        var copper = (long)quantity * from.CopperValue;
        // For example, 25 coins worth 10 copper each are 250 copper. With gold at 100 copper that
        // gives 2 gold and 50 copper of change.
        var goldGained = (int)(copper / gold.CopperValue);
        var change = (int)(copper % gold.CopperValue);
        if (goldGained == 0)
            throw new InvalidOperationException($"{quantity} {from.Abbreviation} is worth less than one gold piece.");

        held.Quantity -= quantity;
        Audit(db, actorId, monetaryItemId, -quantity, held.Quantity, false, actorId);

        var goldHeld = HoldingFor(db, actorId, gold.Id);
        // Crediting coins brings a trashed gold purse back, the same as the receiving side of
        // MoveCoins.
        goldHeld.DeletedUtc = null;
        goldHeld.Quantity += goldGained;
        Audit(db, actorId, gold.Id, goldGained, goldHeld.Quantity, false, actorId);

        // When the value divides evenly, no copper row and no audit row are written.
        if (change > 0)
        {
            var copperHeld = HoldingFor(db, actorId, MonetaryItem.CopperId);
            copperHeld.DeletedUtc = null;
            copperHeld.Quantity += change;
            Audit(db, actorId, MonetaryItem.CopperId, change, copperHeld.Quantity, false, actorId);
        }
        return (goldGained, change);
    }
}

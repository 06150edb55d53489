using GameAccountant.Domain;
using GameAccountant.Engine;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// The Game Master's shop: buying off the Shop list at its price, and
/// selling the party's own goods to the till, through the same ledger the
/// money desk uses. The till is never assumed to be solvent: a sale the
/// Game Master cannot pay for does not go through.
/// </summary>
public static class Store
{
    public const string GameMasterName = "Game Master";

    /// <summary>
    /// The campaign's Game Master actor, or null when the campaign has none.
    /// </summary>
    public static Actor? GameMasterFor(GameDb db, Guid campaignId)
    {
        ArgumentNullException.ThrowIfNull(db);
        return db.Actors.FirstOrDefault(a => a.CampaignId == campaignId && a.Label == GameMasterName);
    }

    /// <summary>Hires the Game Master for a campaign that has none yet.</summary>
    public static Actor Hire(GameDb db, Guid campaignId)
    {
        ArgumentNullException.ThrowIfNull(db);
        var gm = new Actor
        {
            Id = Guid.CreateVersion7(),
            CampaignId = campaignId,
            ActorTypeId = ActorType.NonPlayerCharacterId,
            Label = GameMasterName,
            IsActive = false,
            // The shopkeeper never fights, but an actor row needs maximum
            // hit points.
            HpMax = 1
        };
        db.Actors.Add(gm);
        db.SaveChanges();
        return gm;
    }

    /// <summary>
    /// What an actor's coins are worth in copper: the whole purse of a
    /// living character, or the till of a shop. The currency is what the
    /// coins exist in, so it is counted the same for either side.
    /// </summary>
    public static int CopperTotal(GameDb db, Guid actorId)
    {
        ArgumentNullException.ThrowIfNull(db);
        // Quantities are multiplied as long so a large purse does not overflow mid-sum; the final
        // cast back to int still assumes the total fits.
        return (int)db.BankAssets
            .Where(a => a.ActorId == actorId && a.Quantity > 0)
            .Join(db.MonetaryItems.AsNoTracking(), a => a.MonetaryItemId, c => c.Id,
                (a, c) => a.Quantity * (long)c.CopperValue)
            .Sum();
    }

    /// <summary>
    /// Buys one item off the Shop list for a buyer: the listed price moves
    /// from the buyer's purse to the Game Master's, and the item is carried
    /// from then on. The text says what happened, or why it did not.
    /// </summary>
    public static string Buy(GameDb db, Guid campaignId, Guid buyerActorId, Guid availableItemId)
    {
        ArgumentNullException.ThrowIfNull(db);
        var gm = GameMasterFor(db, campaignId);
        if (gm is null) { return "This campaign keeps no shopkeeper: there is no Game Master to settle with."; }

        // Single throws when the buyer or the listed item is missing, so an unknown id fails
        // loudly rather than returning a message.
        var buyer = db.Actors.AsNoTracking().Single(a => a.Id == buyerActorId);
        var offered = db.AvailableItems.AsNoTracking().Single(i => i.Id == availableItemId);
        // A zero or negative price is refused here, so the Pay below is never asked to move
        // nothing.
        if (offered.CostCopper <= 0)
        {
            return offered.Label + " has no price; the library's row is where one is written.";
        }

        // The whole purse is compared against the price, whatever the denominations, because Pay
        // can break a coin to make up the difference.
        var have = CopperTotal(db, buyerActorId);
        if (have < offered.CostCopper)
        {
            return $"{buyer.Label} cannot afford {offered.Label}: it costs " +
                $"{ItemMoney.Format(offered.CostCopper)} and the purse holds {ItemMoney.Format(have)}.";
        }

        // Paid before the goods are carried.
        Pay(db, buyerActorId, gm.Id, offered.CostCopper);
        // The item is given at the price paid, so the carried row records what it cost this buyer.
        Inventory.Give(db, buyerActorId, offered.Label, offered.Description,
            offered.Weight, offered.CostCopper, offered.MagicItemId);
        return $"{buyer.Label} buys {offered.Label} for {ItemMoney.Format(offered.CostCopper)}.";
    }

    /// <summary>
    /// Sells one carried item to the Game Master for a named price: the
    /// sale is a ledger transfer like any other. The text says why a sale
    /// could not go through, which it cannot when the till is short.
    /// </summary>
    public static string Sell(GameDb db, Guid campaignId, Guid sellerActorId, Guid inventoryItemId,
        int priceCopper)
    {
        ArgumentNullException.ThrowIfNull(db);
        var gm = GameMasterFor(db, campaignId);
        if (gm is null) { return "This campaign keeps no shopkeeper: there is no Game Master to settle with."; }

        var seller = db.Actors.AsNoTracking().Single(a => a.Id == sellerActorId);
        var item = db.InventoryItems.Single(i => i.Id == inventoryItemId);
        // Checked after both lookups, so an unknown seller or item still throws before a bad price
        // is reported.
        if (priceCopper < 0) { return "A price cannot be less than nothing."; }
        if (item.ActorId != sellerActorId) { return seller.Label + " does not carry " + item.Label + "."; }
        if (item.Count <= 0) { return seller.Label + " has none of " + item.Label + " left to sell."; }

        // A free hand-over skips the till entirely, so a Game Master with an empty till can still
        // take an item for nothing.
        if (priceCopper > 0)
        {
            // The till is checked before anything moves, so a short sale
            // leaves the item exactly where it was.
            var till = CopperTotal(db, gm.Id);
            if (till < priceCopper)
            {
                return $"The Game Master cannot afford {ItemMoney.Format(priceCopper)}: the till " +
                    $"holds {ItemMoney.Format(till)}, and it fills from what the party buys.";
            }
            Pay(db, gm.Id, sellerActorId, priceCopper);
        }

        // Only one unit leaves per sale; a stack of three needs three sales.
        item.Count -= 1;
        // The last unit removes the row; otherwise the counter is matched to the new count before
        // saving.
        if (item.Count == 0) { Inventory.Remove(db, item); }
        else { InventoryCounters.MatchCounter(db, item); db.SaveChanges(); }
        return priceCopper <= 0
            ? $"{seller.Label} parts with {item.Label} for nothing."
            : $"{seller.Label} sells {item.Label} for {ItemMoney.Format(priceCopper)}.";
    }

    /// <summary>
    /// Moves a copper amount between two actors' purses, drawing whatever
    /// denominations the source holds and making change when no exact
    /// combination is held.
    /// </summary>
    internal static void Pay(GameDb db, Guid fromActorId, Guid toActorId, int costCopper)
    {
        // The coins most valuable first, so as few are broken as possible; the
        // source sends what its own purse holds, and the rest is changed for
        // smaller coins before the transfer.
        var coins = db.MonetaryItems.AsNoTracking().Where(c => c.CopperValue > 0)
            .OrderByDescending(c => c.CopperValue).ToList();
        // A snapshot of the payer's counts, kept in step by hand below, since the moves go through
        // the ledger rather than this dictionary.
        var held = db.BankAssets.Where(a => a.ActorId == fromActorId && a.Quantity > 0)
            .ToDictionary(a => a.MonetaryItemId, a => a.Quantity);

        var remainder = costCopper;
        foreach (var coin in coins)
        {
            if (remainder <= 0) { break; }
            // Never sends more of a coin than fits in what is still owed: with 25 owed, a
            // 10-copper coin sends 2 and leaves 5.
            var send = Math.Min(held.GetValueOrDefault(coin.Id), remainder / coin.CopperValue);
            if (send <= 0) { continue; }
            BankLedger.MoveCoins(db, fromActorId, toActorId, coin.Id, send);
            remainder -= send * coin.CopperValue;
            held[coin.Id] -= send;
        }
        // An exact combination was found, so no coin needs breaking.
        if (remainder <= 0) { return; }

        // The payer's least valuable coin is broken and changed: the part
        // owed is moved on, and the change goes back to the payer.
        var breaking = coins.Last(c => held.GetValueOrDefault(c.Id) > 0);
        // The broken coin leaves the payer's purse first; its value comes back as the part owed,
        // which is sent on, plus the change that stays.
        Recount(db, fromActorId, breaking.Id, -1);
        // Owing 3 and breaking a 10-copper coin puts 3 in the payer's purse and moves them on.
        foreach (var (coinId, count) in Denominate(coins, remainder))
        {
            Recount(db, fromActorId, coinId, count);
            BankLedger.MoveCoins(db, fromActorId, toActorId, coinId, count);
        }
        // The leftover 7 stays with the payer as change, denominated the same way.
        foreach (var (coinId, count) in Denominate(coins, breaking.CopperValue - remainder))
        {
            Recount(db, fromActorId, coinId, count);
        }
    }

    /// <summary>
    /// Moves a net change to one actor's purse for a coin, through the same
    /// ledger every other move of value uses.
    /// </summary>
    internal static void Recount(GameDb db, Guid actorId, Guid monetaryItemId, int change)
    {
        var holding = BankLedger.HoldingFor(db, actorId, monetaryItemId);
        // A soft-deleted holding is revived, so a purse emptied earlier can take coins again.
        holding.DeletedUtc = null;
        holding.Quantity += change;
        // The change is audited with the actor as both owner and source, since no second party is
        // involved.
        BankLedger.Audit(db, actorId, monetaryItemId, change, holding.Quantity, false, actorId);
    }

    /// <summary>
    /// The coins that make up a copper amount, gold for what fits then
    /// silver, then copper.
    /// </summary>
    internal static IEnumerable<(Guid CoinId, int Count)> Denominate(
        IReadOnlyList<MonetaryItem> coins, int copper)
    {
        foreach (var coinId in new[] { MonetaryItem.GoldId, MonetaryItem.SilverId, MonetaryItem.CopperId })
        {
            var coin = coins.FirstOrDefault(c => c.Id == coinId);
            // A coin missing from the list is skipped, leaving its value to the smaller coins.
            if (coin is null || copper < coin.CopperValue) { continue; }

            // Greedy division: 257 with gold at 100 and silver at 10 gives 2 gold, 5 silver and 7
            // copper.
            var count = copper / coin.CopperValue;
            copper -= count * coin.CopperValue;
            yield return (coinId, count);
        }
    }
}

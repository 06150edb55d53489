using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// The Merchant's stalls. A stall joins a standby CHARACTER to the prices it sells at, so the
/// actor tables know nothing about trade. Gold and kit move through <see cref="Store"/>
/// and <see cref="Inventory"/>, as they do for any actor.
/// </summary>
public static class Vendors
{
    /// <summary>Every stall in the campaign, in name order.</summary>
    public static List<Domain.Vendor> StallsFor(GameDb db, Guid campaignId)
    {
        ArgumentNullException.ThrowIfNull(db);

        // The join keeps stalls whose keeper belongs to this campaign. Ordering by the actor label
        // breaks ties between stalls with the same label, which includes unnamed stalls.
        return (from vendor in db.Vendors
                join actor in db.Actors on vendor.ActorId equals actor.Id
                where actor.CampaignId == campaignId
                orderby vendor.Label, actor.Label
                select vendor).ToList();
    }

    /// <summary>The name a shopkeeper goes by at the counter.</summary>
    public static string SignFor(GameDb db, Domain.Vendor vendor)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentNullException.ThrowIfNull(vendor);

        // An empty label means the stall goes by its keeper's name. If the keeper row cannot be
        // found, "the stall" is used.
        if (vendor.Label.Length > 0)
            return vendor.Label;

        return db.Actors.AsNoTracking()
            .Where(a => a.Id == vendor.ActorId)
            .Select(a => a.Label)
            .FirstOrDefault()
            ?? "the stall";
    }

    /// <summary>
    /// Sets up a stall. If <c>actorId</c> is set, the stall takes over a CHARACTER already standing
    /// here. If it is unset, a standby figure is made up to tend it. An existing stall on that
    /// keeper, even a closed one, is reopened under the new name and location.
    /// </summary>
    public static Domain.Vendor OpenStall(GameDb db, Guid campaignId, Guid? actorId, string label, string location)
    {
        ArgumentNullException.ThrowIfNull(db);
        string name = label.Trim();

        // A made-up keeper is inactive, so it stays off the active actor lists. If the label is
        // blank after trimming, the keeper is named "Vendor".
        Guid keeperId = actorId ?? db.Actors.Add(new Domain.Actor
        {
            Id = Guid.CreateVersion7(),
            CampaignId = campaignId,
            ActorTypeId = Domain.ActorType.NonPlayerCharacterId,
            Label = name.Length > 0 ? name : "Vendor",
            IsActive = false,
            HpMax = 1,
        }).Entity.Id;

        // The new keeper is added but not yet saved, so the Local view is checked first.
        // IgnoreQueryFilters also finds closed stalls, so reopening reuses a row instead of adding
        // a second stall on the same actor.
        var keeper = db.Vendors.Local.FirstOrDefault(v => v.ActorId == keeperId)
            ?? db.Vendors.IgnoreQueryFilters().FirstOrDefault(v => v.ActorId == keeperId);

        keeper ??= db.Vendors.Add(new Domain.Vendor
        {
            Id = Guid.CreateVersion7(),
            ActorId = keeperId,
            CreatedUtc = DateTime.UtcNow,
        }).Entity;

        // Clearing DeletedUtc is what reopens a closed stall. A stall that is already open just
        // takes the new name and location.
        keeper.DeletedUtc = null;
        keeper.Label = name;
        keeper.Location = location.Trim();
        db.SaveChanges();

        return keeper;
    }

    /// <summary>
    /// Adds takings to the till, largest coin first.
    /// </summary>
    public static string FillTill(GameDb db, Guid vendorId, int copper)
    {
        ArgumentNullException.ThrowIfNull(db);

        // This runs before the amount check, so an unknown vendor id throws even when the copper
        // is zero.
        var vendor = db.Vendors.Single(v => v.Id == vendorId);

        if (copper <= 0)
            return "The till gains nothing from nothing.";

        // Coins are ordered from the largest value down so that Denominate fills the till largest
        // coin first. Entries with zero value are left out because they cannot make up any amount.
        var coins = db.MonetaryItems.AsNoTracking()
            .Where(c => c.CopperValue > 0)
            .OrderByDescending(c => c.CopperValue)
            .ToList();

        foreach ((Guid coin, int count) in Store.Denominate(coins, copper))
            Store.Recount(db, vendor.ActorId, coin, count);

        db.SaveChanges();
        return $"The till at {SignFor(db, vendor)} gains {Engine.ItemMoney.Format(copper)}.";
    }

    /// <summary>
    /// A party buys from the stall. A single item moves from the counter to the buyer, whatever
    /// stack holds it, and the price is paid in full. A buyer short of it buys nothing.
    /// </summary>
    public static string BuyFrom(GameDb db, Guid vendorId, Guid buyerActorId,
        Guid inventoryItemId, int priceCopper)
    {
        ArgumentNullException.ThrowIfNull(db);

        var vendor = db.Vendors.Single(v => v.Id == vendorId);
        string sign = SignFor(db, vendor);

        var buyer = db.Actors.AsNoTracking().Single(a => a.Id == buyerActorId);
        var item = db.InventoryItems.Single(i => i.Id == inventoryItemId);

        // The item must be in the keeper's own inventory. Otherwise a buyer could buy an item from
        // another actor.
        if (item.ActorId != vendor.ActorId)
            return $"{sign} does not stock that.";

        if (priceCopper < 0)
            return "A price cannot be less than nothing.";

        if (item.Count <= 0)
            return $"{sign} has none of {item.Label} left.";

        // The purse is checked before any money moves, so a refused purchase changes nothing.
        int purse = Store.CopperTotal(db, buyerActorId);

        if (purse < priceCopper)
            return $"{buyer.Label} cannot afford {item.Label}: it costs " +
                   $"{Engine.ItemMoney.Format(priceCopper)} and the purse holds " +
                   $"{Engine.ItemMoney.Format(purse)}.";

        // At a price of zero no payment is made at all, and the item is handed over for nothing.
        if (priceCopper > 0)
            Store.Pay(db, buyerActorId, vendor.ActorId, priceCopper);

        Transfer(db, item, buyerActorId);

        return priceCopper <= 0
            ? $"{sign} lets {buyer.Label} take {item.Label} for nothing."
            : $"{buyer.Label} buys {item.Label} from {sign} for " +
              $"{Engine.ItemMoney.Format(priceCopper)}.";
    }

    /// <summary>
    /// A party sells one item to the stall. The till pays the price, and a till short of it
    /// refuses the sale. With no price set, the item goes in for nothing.
    /// </summary>
    public static string SellTo(GameDb db, Guid vendorId, Guid sellerActorId,
        Guid inventoryItemId, int priceCopper)
    {
        ArgumentNullException.ThrowIfNull(db);

        var vendor = db.Vendors.Single(v => v.Id == vendorId);
        string sign = SignFor(db, vendor);

        var seller = db.Actors.AsNoTracking().Single(a => a.Id == sellerActorId);
        var item = db.InventoryItems.Single(i => i.Id == inventoryItemId);

        // The item must be in the seller's own inventory.
        if (item.ActorId != sellerActorId)
            return $"{seller.Label} does not own that.";

        if (priceCopper < 0)
            return "A price cannot be less than nothing.";

        if (item.Count <= 0)
            return $"{seller.Label} has none of {item.Label} left to sell.";

        if (priceCopper > 0)
        {
            // The till is only checked when there is a price. A free sale goes through even when
            // the till is empty.
            int till = Store.CopperTotal(db, vendor.ActorId);

            if (till < priceCopper)
                return $"{sign} cannot afford {Engine.ItemMoney.Format(priceCopper)}: " +
                       $"the till holds {Engine.ItemMoney.Format(till)}.";

            Store.Pay(db, vendor.ActorId, sellerActorId, priceCopper);
        }

        Transfer(db, item, vendor.ActorId);

        return priceCopper <= 0
            ? $"{seller.Label} leaves {item.Label} with {sign} for nothing."
            : $"{seller.Label} sells {item.Label} to {sign} for " +
              $"{Engine.ItemMoney.Format(priceCopper)}.";
    }

    private static void Transfer(GameDb db, Domain.InventoryItem item, Guid toActorId)
    {
        // Give makes a single item in the receiving inventory from the item's fields. The Count
        // and ChargesRemaining values used below are properties of the item it returns.
        var moved = Inventory.Give(db, toActorId, item.Label, item.Description, item.Weight,
            item.CostCopper, item.MagicItemId);

        // Charges are copied only when the received item is a lone one. Copying them onto an
        // existing stack would change the charges of items that were already there.
        if (moved.Count == 1 && moved.ChargesRemaining != item.ChargesRemaining)
            moved.ChargesRemaining = item.ChargesRemaining;

        // One unit leaves the source stack, whatever its size. For example, a stack of 3 becomes
        // 2.
        item.Count -= 1;

        // When the last unit goes, the row is removed instead of being left at zero. Remove takes
        // the place of the counter update and save below.
        if (item.Count == 0)
        {
            Inventory.Remove(db, item);
            return;
        }

        InventoryCounters.MatchCounter(db, item);
        db.SaveChanges();
    }
}

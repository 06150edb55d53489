using GameAccountant.Data;
using GameAccountant.Domain;

namespace GameAccountant.Tests.Data;

/// <summary>Money on a real save: the bank ledger, the Game Master's shop and the vendors' stalls.</summary>
public class LedgerTests
{
    /// <summary>A transfer moves coins with an audit row on each side; changing into gold leaves copper change.</summary>
    [Fact]
    public void BankLedgerMovesAndChangesCoinsWithAuditRows()
    {
        using var save = new TestSave();
        var ana = save.Character("Ana");
        var bo = save.Character("Bo");
        save.Purse(ana.Id, MonetaryItem.SilverId, 30);

        BankLedger.MoveCoins(save.Db, ana.Id, bo.Id, MonetaryItem.SilverId, 25);
        save.Db.SaveChanges();
        var (gold, change) = BankLedger.ConvertToGold(save.Db, bo.Id, MonetaryItem.SilverId, 25);
        save.Db.SaveChanges();

        // 25 sp are 250 cp: two gold and 50 copper.
        Assert.Equal((2, 50), (gold, change));
        using var read = save.Open();
        int Held(Guid actor, Guid coin) => read.BankAssets.Single(a => a.ActorId == actor && a.MonetaryItemId == coin).Quantity;
        Assert.Equal(5, Held(ana.Id, MonetaryItem.SilverId));
        Assert.Equal(0, Held(bo.Id, MonetaryItem.SilverId));
        Assert.Equal(2, Held(bo.Id, MonetaryItem.GoldId));
        Assert.Equal(50, Held(bo.Id, MonetaryItem.CopperId));
        var audit = read.BankTransactions.Where(t => t.ActorId == bo.Id).Select(t => t.QuantityChange).ToList();
        Assert.Equal([-25, 2, 25, 50], audit.Order());
        Assert.Single(read.BankTransactions, t => t.ActorId == ana.Id && t.QuantityChange == -25 && t.IsTransfer);
        // Changing coins more than the purse holds is refused.
        Assert.Throws<InvalidOperationException>(() => BankLedger.ConvertToGold(save.Db, ana.Id, MonetaryItem.SilverId, 6));
    }

    /// <summary>Buying pays the Game Master and hands over the item; selling it back reverses both;
    /// a purchase the purse can't cover changes nothing.</summary>
    [Fact]
    public void StoreBuysAndSellsThroughTheGameMaster()
    {
        using var save = new TestSave();
        var ana = save.Character("Ana");
        var gm = Store.Hire(save.Db, Campaign.SundayId);
        var rope = new AvailableItem { Id = Guid.CreateVersion7(), CampaignId = Campaign.SundayId, Label = "Rope", CostCopper = 150 };
        var boat = new AvailableItem { Id = Guid.CreateVersion7(), CampaignId = Campaign.SundayId, Label = "Boat", CostCopper = 5000 };
        save.Db.AvailableItems.AddRange(rope, boat);
        save.Purse(ana.Id, MonetaryItem.GoldId, 2);

        Store.Buy(save.Db, Campaign.SundayId, ana.Id, rope.Id);
        Assert.Equal(50, Store.CopperTotal(save.Db, ana.Id));
        Assert.Equal(150, Store.CopperTotal(save.Db, gm.Id));
        var held = save.Db.InventoryItems.Single(i => i.ActorId == ana.Id);
        Assert.Equal(("Rope", 1), (held.Label, held.Count));

        var refused = Store.Buy(save.Db, Campaign.SundayId, ana.Id, boat.Id);
        Assert.Contains("cannot afford", refused);
        Assert.Equal(50, Store.CopperTotal(save.Db, ana.Id));
        Assert.Single(save.Db.InventoryItems.Where(i => i.ActorId == ana.Id));

        Store.Sell(save.Db, Campaign.SundayId, ana.Id, held.Id, 100);
        Assert.Equal(150, Store.CopperTotal(save.Db, ana.Id));
        Assert.Empty(save.Open().InventoryItems.Where(i => i.ActorId == ana.Id));
    }

    /// <summary>A stall sells from its keeper's stock into the buyer's pack and buys back from its till.</summary>
    [Fact]
    public void VendorsTradeBetweenStallAndBuyer()
    {
        using var save = new TestSave();
        var ana = save.Character("Ana");
        var stall = Vendors.OpenStall(save.Db, Campaign.SundayId, null, "Smithy", "Market");
        var sword = Inventory.Give(save.Db, stall.ActorId, "Sword", "", 3, 1500);
        save.Purse(ana.Id, MonetaryItem.GoldId, 10);

        Assert.Contains("cannot afford", Vendors.BuyFrom(save.Db, stall.Id, ana.Id, sword.Id, 2000));
        Vendors.BuyFrom(save.Db, stall.Id, ana.Id, sword.Id, 900);
        Assert.Equal(100, Store.CopperTotal(save.Db, ana.Id));
        var bought = save.Db.InventoryItems.Single(i => i.ActorId == ana.Id && i.Label == "Sword");

        Vendors.SellTo(save.Db, stall.Id, ana.Id, bought.Id, 500);
        Assert.Equal(600, Store.CopperTotal(save.Db, ana.Id));
        Assert.Equal(400, Store.CopperTotal(save.Db, stall.ActorId));
        Assert.Equal(1, save.Open().InventoryItems.Single(i => i.ActorId == stall.ActorId).Count);
    }
}

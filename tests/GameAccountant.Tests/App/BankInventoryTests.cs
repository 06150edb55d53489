using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.ViewModels;
using GameAccountant.Views;

namespace GameAccountant.Tests.App;

/// <summary>
/// The Bank and Inventory screens as the sidebar opens them, over a migrated save whose Sunday
/// campaign has its two seeded characters.
/// </summary>
// XDG_DATA_HOME is one for the whole process: tests that move it take turns.
[Collection("Save folder")]
public sealed class BankInventoryTests : SaveFolderTest
{

    /// <summary>Typing into a purse cell saves it; a transfer moves the coins between purses, and
    /// one larger than the purse is refused without touching either.</summary>
    [AvaloniaFact]
    public void Purse_cell_and_transfer_move_gold_and_an_overdraft_is_refused()
    {
        using var db = SaveFile.Open();
        var (window, vm) = Open(db);
        vm.ShowBankCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();
        var bank = Assert.IsType<BankViewModel>(vm.Content);
        Assert.True(vm.IsBankActive);

        TypeGold(window, "Boudicca", "25");

        var boudicca = db.Actors.Single(a => a.Label == "Boudicca").Id;
        var jebb = db.Actors.Single(a => a.Label == "Mr. Jebb").Id;
        Assert.Equal("25 gp", bank.Rows.Single(r => r.Name == "Boudicca").TotalText);
        Assert.Contains(bank.AuditRows, r => r.Purse == "Boudicca" && r.Change == "+25 gp");

        bank.TransferFrom = bank.Purses.Single(p => p.ActorId == boudicca);
        bank.TransferTo = bank.Purses.Single(p => p.ActorId == jebb);
        bank.TransferCoin = bank.Coinages.Single(c => c.Id == MonetaryItem.GoldId);
        bank.TransferQuantity = 10;
        bank.TransferCommand.Execute(null);

        Assert.Equal(15, Gold(db, boudicca));
        Assert.Equal(10, Gold(db, jebb));

        var audits = db.BankTransactions.Count();
        bank.TransferFrom = bank.Purses.Single(p => p.ActorId == boudicca);
        bank.TransferTo = bank.Purses.Single(p => p.ActorId == jebb);
        bank.TransferQuantity = 100;
        bank.TransferCommand.Execute(null);

        Assert.Equal("Boudicca holds only 15 gp.", bank.TransferStatus);
        Assert.Equal(15, Gold(db, boudicca));
        Assert.Equal(10, Gold(db, jebb));
        Assert.Equal(audits, db.BankTransactions.Count());
        window.Close();
    }

    /// <summary>Giving an item off the library, or a new one with its cost typed in, lists it under the
    /// character with its weight and worth, and saves it as theirs.</summary>
    [AvaloniaFact]
    public void Giving_a_library_item_lists_it_with_weight_and_worth()
    {
        using var db = SaveFile.Open();
        var (window, vm) = Open(db);
        vm.ShowInventoryCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();
        var inventory = Assert.IsType<InventoryViewModel>(vm.Content);
        inventory.SelectedCharacter = inventory.Characters.Single(c => c.Label == "Mr. Jebb");

        inventory.Library.Single(i => i.Name == "Potion of Healing").AddCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();

        var potion = Assert.Single(inventory.Carried);
        Assert.Equal("Potion of Healing", potion.Name);
        Assert.Equal("0.5 lb", potion.LineWeightText);
        Assert.Equal("50 gp", potion.LineValueText);
        Assert.Contains(window.GetVisualDescendants().OfType<TextBox>(), t => t.Text == "Potion of Healing");
        Assert.Single(db.InventoryItems.Where(i => i.ActorId == inventory.SelectedCharacter.Id && i.Label == "Potion of Healing"));

        // A cost typed with a thousands comma is read whole, not as 1 gp and then 0.
        inventory.NewItemName = "Wagon";
        inventory.NewItemCost = "1,000 gp";
        inventory.AddNewItemCommand.Execute(null);
        Assert.Equal("1000 gp", inventory.Carried.Single(i => i.Name == "Wagon").LineValueText);
        window.Close();
    }

    /// <summary>Typing an amount key by key and leaving the cell writes it once: one audit row for
    /// the whole change, not one for each key with balances that never were.</summary>
    [AvaloniaFact]
    public void Typing_an_amount_into_a_purse_cell_audits_it_once()
    {
        using var db = SaveFile.Open();
        var (window, vm) = Open(db);
        vm.ShowBankCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();
        var bank = Assert.IsType<BankViewModel>(vm.Content);

        TypeGold(window, "Boudicca", "25");

        Assert.Equal("+25 gp", Assert.Single(bank.AuditRows, r => r.Purse == "Boudicca").Change);
        window.Close();
    }

    /// <summary>Renaming a carried item through another of the character's item names (deleting back
    /// from "Arrows (silvered)" passes "Arrows ") keeps its saved name, and a later give still saves.</summary>
    [AvaloniaFact]
    public void A_carried_item_renamed_to_another_items_name_keeps_its_own()
    {
        using var db = SaveFile.Open();
        var (window, vm) = Open(db);
        vm.ShowInventoryCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();
        var inventory = Assert.IsType<InventoryViewModel>(vm.Content);
        inventory.SelectedCharacter = inventory.Characters.Single(c => c.Label == "Mr. Jebb");
        foreach (var name in new[] { "Arrows", "Arrows (silvered)" })
        {
            inventory.NewItemName = name;
            inventory.AddNewItemCommand.Execute(null);
        }

        inventory.Carried.Single(i => i.Name == "Arrows (silvered)").Name = "Arrows ";
        inventory.Library.Single(i => i.Name == "Potion of Healing").AddCommand.Execute(null);

        // The give reloads the rows from the save, so they show what is stored.
        Assert.Equal(["Arrows", "Arrows (silvered)", "Potion of Healing"], inventory.Carried.Select(i => i.Name));
        window.Close();
    }

    /// <summary>Types <paramref name="text"/> key by key over what the purse's gold cell shows, then
    /// moves on to the next cell. The cells are found in the code-built view, so their binding is
    /// what is tested.</summary>
    private static void TypeGold(Window window, string purse, string text)
    {
        var cells = window.GetVisualDescendants().OfType<BankView>().Single()
            .GetVisualDescendants().OfType<TextBox>()
            .Where(t => t.DataContext is CoinCellViewModel
                        && t.FindAncestorOfType<Grid>()?.DataContext is BankRowViewModel row && row.Name == purse).ToList();
        var gold = cells.Single(t => ((CoinCellViewModel)t.DataContext!).Coinage.Id == MonetaryItem.GoldId);
        gold.Focus();
        gold.SelectAll();
        foreach (var key in text) window.KeyTextInput(key.ToString());
        cells.First(t => t != gold).Focus();
        Dispatcher.UIThread.RunJobs();
    }

    private static int Gold(GameDb db, Guid actorId) =>
        db.BankAssets.Single(a => a.ActorId == actorId && a.MonetaryItemId == MonetaryItem.GoldId).Quantity;
}

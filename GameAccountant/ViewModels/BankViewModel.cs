using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GameAccountant.Data;
using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels;

// The bank. The Party Fund's coinage is shown and edited with everyone else's, and the fund can be handed out.
public partial class BankViewModel : ViewModelBase
{
    private readonly GameDb _db;
    private readonly Guid _campaignId;

    public ObservableCollection<MonetaryItem> Coinages { get; } = new();
    public ObservableCollection<BankRowViewModel> Rows { get; } = new();

    // The Party Fund, shown separately from the characters.
    private Actor? _fund;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasFund))] private BankRowViewModel? fundRow;

    public bool HasFund => FundRow is not null;

    [ObservableProperty] private string partyTotalText = string.Empty;

    // The minting form.
    [ObservableProperty] private string newCoinLabel = string.Empty;
    [ObservableProperty] private string newCoinAbbreviation = string.Empty;
    [ObservableProperty] private int newCoinCopperValue = 1;
    [ObservableProperty] private string coinageStatus = string.Empty;

    // The transfer form.
    public ObservableCollection<TransferPurse> Purses { get; } = new();
    [ObservableProperty] private TransferPurse? transferFrom;
    [ObservableProperty] private TransferPurse? transferTo;
    [ObservableProperty] private MonetaryItem? transferCoin;
    [ObservableProperty] private int transferQuantity = 1;
    [ObservableProperty] private string transferStatus = string.Empty;

    // Handing the fund out, between the active characters.
    [ObservableProperty] private MonetaryItem? distributeCoin;
    [ObservableProperty] private int distributeQuantity = 1;

    // Changing one coin into another.
    [ObservableProperty] private TransferPurse? convertPurse;
    [ObservableProperty] private MonetaryItem? convertCoin;
    [ObservableProperty] private int convertQuantity = 1;

    // What the bank did to each purse, and by whom, most recent first.
    public ObservableCollection<BankAuditRow> AuditRows { get; } = new();

    public BankViewModel(GameDb db, Guid campaignId)
    {
        _db = db;
        _campaignId = campaignId;
        Load();
    }

    // Builds the grid from whatever the database now holds. Called once, after a restore, and after anything changes a balance.
    public void RefreshFromDatabase() => Load();

    private void Load()
    {
        // Keep the forms' selections across a reload.
        Guid? from = TransferFrom?.ActorId, to = TransferTo?.ActorId, coin = TransferCoin?.Id, handout = DistributeCoin?.Id,
              convertFrom = ConvertPurse?.ActorId, convertWhat = ConvertCoin?.Id;

        Coinages.Clear();
        Rows.Clear();
        Purses.Clear();

        // The cheapest coin comes first, so columns run from copper upward.
        var coins = _db.MonetaryItems.OrderBy(c => c.CopperValue).ToList();
        foreach (var c in coins)
            Coinages.Add(c);

        _fund = StockActors.PartyFor(_db, _campaignId);

        // One query for every purse's holdings, grouped per actor in memory.
        var pcs = CampaignCharacters.Of(_db, _campaignId);
        var actorIds = pcs.Select(c => c.Id).ToList();
        // The fund's holdings come back in the same query as the characters'.
        if (_fund is not null) actorIds.Add(_fund.Id);
        var holdings = _db.BankAssets.Where(ac => actorIds.Contains(ac.ActorId)).ToList();

        foreach (var c in pcs)
            Rows.Add(new BankRowViewModel(_db, c, coins, holdings.Where(h => h.ActorId == c.Id).ToList(), OnPurseEdited));
        // Setting FundRow also raises HasFund.
        FundRow = _fund is null ? null : new BankRowViewModel(_db, _fund, coins, holdings.Where(h => h.ActorId == _fund.Id).ToList(), OnPurseEdited);

        if (_fund is not null) Purses.Add(new TransferPurse("Party", _fund.Id));
        foreach (var character in pcs) Purses.Add(new TransferPurse(character.Label, character.Id));

        // Load replaces every purse and coin object, so the selections are found again by id. Any
        // selection whose purse or coin is gone becomes null.
        TransferFrom = Purses.FirstOrDefault(p => p.ActorId == from);
        TransferTo = Purses.FirstOrDefault(p => p.ActorId == to);
        TransferCoin = Coinages.FirstOrDefault(c => c.Id == coin);
        DistributeCoin = Coinages.FirstOrDefault(c => c.Id == handout);
        ConvertPurse = Purses.FirstOrDefault(p => p.ActorId == convertFrom);
        ConvertCoin = Coinages.FirstOrDefault(c => c.Id == convertWhat);

        RefreshPartyTotal();
        LoadAudit();
    }

    // The ledger behind the bank, most recent first, resolved to names. Bounded: it is an answer, not a history browser.
    private const int AuditDisplayLimit = 100;

    private void LoadAudit()
    {
        AuditRows.Clear();
        // Only the newest AuditDisplayLimit entries are shown.
        var audits = _db.BankTransactions
            .Where(t => _db.Actors.IgnoreQueryFilters().Any(a => a.Id == t.ActorId && a.CampaignId == _campaignId))
            .OrderByDescending(a => a.TimestampUtc).Take(AuditDisplayLimit).ToList();
        if (audits.Count == 0) return;

        // Query filters are ignored so that old audit rows still name actors and coins that were
        // deleted since. Ids that are not found at all show as "?".
        var actors = _db.Actors.IgnoreQueryFilters().ToDictionary(a => a.Id, a => a.Label);
        var coins = _db.MonetaryItems.IgnoreQueryFilters().ToDictionary(c => c.Id, c => c.Abbreviation);

        foreach (var audit in audits)
        {
            var coin = coins.GetValueOrDefault(audit.MonetaryItemId, "?");
            AuditRows.Add(new BankAuditRow(
                audit.TimestampUtc.ToLocalTime().ToString("g"),
                actors.GetValueOrDefault(audit.ActorId, "?"),
                $"{audit.QuantityChange:+0;−0} {coin}",
                $"{audit.Balance} {coin}",
                audit.IsTransfer ? "transfer" : "recount",
                actors.GetValueOrDefault(audit.InitiatedByActorId, "?")));
        }
    }

    // A purse was edited in place: the total and the ledger change with it.
    private void OnPurseEdited()
    {
        RefreshPartyTotal();
        LoadAudit();
    }

    private void RefreshPartyTotal()
    {
        // Everything is summed in copper, the fund included, and turned into gold text only for
        // display.
        long copper = Rows.Sum(r => r.CopperTotal) + (FundRow?.CopperTotal ?? 0);
        PartyTotalText = BankRowViewModel.GoldText(copper);
    }

    [RelayCommand]
    private void AddCoin()
    {
        string label = NewCoinLabel.Trim();
        string abbreviation = NewCoinAbbreviation.Trim();
        if (label.Length == 0 || abbreviation.Length == 0) { CoinageStatus = "A coin needs a name and an abbreviation."; return; }
        if (NewCoinCopperValue < 1) { CoinageStatus = "A coin is worth at least one copper piece."; return; }
        // The trimmed label must not match an existing coin's label.
        if (_db.MonetaryItems.Any(c => c.Label == label)) { CoinageStatus = "There is already a coin called " + label + "."; return; }

        // A version 7 Guid is ordered by creation time.
        _db.MonetaryItems.Add(new MonetaryItem { Id = Guid.CreateVersion7(), Label = label, Abbreviation = abbreviation, CopperValue = NewCoinCopperValue });
        _db.SaveChanges();

        // The new coin appears as a column for every row on the next load.
        CoinageStatus = $"{label} ({abbreviation}) minted, worth {NewCoinCopperValue} cp.";
        NewCoinLabel = string.Empty;
        NewCoinAbbreviation = string.Empty;
        NewCoinCopperValue = 1;
        // Reloading rebuilds every row, so the new coin appears as a column in each.
        Load();
    }

    [RelayCommand]
    private void Transfer()
    {
        if (TransferFrom is not { } from || TransferTo is not { } to || TransferCoin is not { } coin)
        { TransferStatus = "Choose who it comes from, who it goes to, and the coin."; return; }

        // The same purse on both sides is refused.
        if (from.ActorId == to.ActorId) { TransferStatus = "That would move the coins nowhere."; return; }
        if (TransferQuantity < 1) { TransferStatus = "Nothing to move."; return; }

        int held = QuantityOf(from.ActorId, coin.Id);
        // Moves are refused unless the purse holds enough, so a transfer never takes a purse below
        // zero.
        if (held < TransferQuantity)
        { TransferStatus = $"{from.Name} holds only {held} {coin.Abbreviation}."; return; }

        BankLedger.MoveCoins(_db, from.ActorId, to.ActorId, coin.Id, TransferQuantity);
        // A single SaveChanges writes both holdings and both audit rows together.
        _db.SaveChanges();

        TransferStatus = $"Moved {TransferQuantity} {coin.Abbreviation} from {from.Name} to {to.Name}.";
        Load();
    }

    // Shares a quantity of one coin in the fund out between the active player characters, a whole share each,
    // any remainder staying in the fund.
    [RelayCommand]
    private void Distribute()
    {
        if (_fund is null) { TransferStatus = "This campaign has no party fund."; return; }
        if (DistributeCoin is not { } coin) { TransferStatus = "Choose the coin to share out."; return; }
        if (DistributeQuantity < 1) { TransferStatus = "Nothing to share out."; return; }

        int inFund = QuantityOf(_fund.Id, coin.Id);
        // The whole quantity must be in the fund before any of it is shared out.
        if (inFund < DistributeQuantity) { TransferStatus = $"The fund holds only {inFund} {coin.Abbreviation}."; return; }

        var recipients = _db.Actors
            .Where(a => a.IsActive && a.CampaignId == _campaignId && a.ActorTypeId == ActorType.PlayerCharacterId)
            .OrderBy(a => a.Label).ToList();
        if (recipients.Count == 0) { TransferStatus = "Nobody active to share it among."; return; }

        // Whole shares only. For example, 10 among 3 characters gives 3 each, and the 1 left over
        // stays in the fund.
        int share = DistributeQuantity / recipients.Count;
        if (share == 0) { TransferStatus = $"{DistributeQuantity} {coin.Abbreviation} is not enough to give {recipients.Count} characters one each."; return; }

        foreach (var character in recipients)
            BankLedger.MoveCoins(_db, _fund.Id, character.Id, coin.Id, share);
        // Every share and its audit rows go out in one SaveChanges. Either the whole hand-out is
        // saved or none of it is.
        _db.SaveChanges();

        int left = DistributeQuantity - share * recipients.Count;
        TransferStatus = left == 0
            ? $"Gave {share} {coin.Abbreviation} to each of {recipients.Count}."
            : $"Gave {share} {coin.Abbreviation} to each of {recipients.Count}; {left} stays in the fund.";
        Load();
    }

    // Changes a quantity of one coin into gold, with any remainder given back in copper.
    [RelayCommand]
    private void Convert()
    {
        if (ConvertPurse is not { } purse || ConvertCoin is not { } coin)
        { TransferStatus = "Choose whose purse, and the coin to change."; return; }

        if (ConvertQuantity < 1) { TransferStatus = "Nothing to change."; return; }

        int held = QuantityOf(purse.ActorId, coin.Id);
        if (held < ConvertQuantity) { TransferStatus = $"{purse.Name} holds only {held} {coin.Abbreviation}."; return; }

        // The ledger takes the whole lot and puts the gold and any copper change in, each with its
        // own audit row; every refusal comes before a holding is touched.
        int gp, cp;
        try { (gp, cp) = BankLedger.ConvertToGold(_db, purse.ActorId, coin.Id, ConvertQuantity); }
        catch (InvalidOperationException refused) { TransferStatus = refused.Message; return; }

        _db.SaveChanges();

        TransferStatus = cp == 0
            ? $"Changed {ConvertQuantity} {coin.Abbreviation} into {gp} gp for {purse.Name}."
            : $"Changed {ConvertQuantity} {coin.Abbreviation} into {gp} gp and {cp} cp for {purse.Name}.";
        Load();
    }

    private int QuantityOf(Guid actorId, Guid coinageId)
        => _db.BankAssets.FirstOrDefault(ac => ac.ActorId == actorId && ac.MonetaryItemId == coinageId)?.Quantity ?? 0;
}

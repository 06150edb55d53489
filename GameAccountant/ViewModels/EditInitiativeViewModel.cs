using System.Collections.ObjectModel;
using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant.ViewModels;

/// <summary>
/// Backs the EditInitiativeView dialog: lets the player type each row's initiative roll with the
/// modifier added automatically. Save is an <em>update</em> (writes <c>InitiativeRoll</c> and
/// <c>Initiative</c> back onto the existing <see cref="EncounterActor"/>s) — never a delete+reinsert,
/// so it stays safe if combat is already in progress. A "Ties?" tab surfaces any rows whose flat total
/// collides so the player can apply the home-game tie-breaking procedure.
/// </summary>
public partial class EditInitiativeViewModel : ViewModelBase
{
    private readonly GameDb _db;
    private readonly Action _saved;

    public ObservableCollection<InitiativeRowViewModel> Rows { get; } = new();
    public ObservableCollection<InitiativeRowViewModel> TiedRows { get; } = new();

    public EditInitiativeViewModel(GameDb db, Encounter encounter,
        IEnumerable<EncounterActor> combatants, Action saved)
    {
        _db = db;
        _saved = saved;
        Title = $"Encounter #{encounter.Number} — Initiative";
        foreach (var c in combatants.OrderByDescending(c => c.Initiative))
            Rows.Add(new InitiativeRowViewModel(c, BonusFor(c)));
    }

    private int BonusFor(EncounterActor combatant)
    {
        // A seat tied to no actor has a bonus of 0; an actor's is its Dexterity modifier, as the
        // party's initiative is rolled with. With no score, as a spawned monster's copy has none,
        // it is the bonus the seat's initiative was rolled with.
        if (combatant.ActorId is not { } actorId) return 0;
        return EncounterTracker.DexModifier(_db, actorId, combatant);
    }

    public string Title { get; }

    /// <summary>0 = Set Initiative tab, 1 = Ties? tab. Refresh the tie list when the player flips over.</summary>
    [ObservableProperty] private int _selectedTab;
    partial void OnSelectedTabChanged(int value) { if (value == 1) RefreshTies(); }

    public bool HasTies => TiedRows.Count > 0;

    private void RefreshTies()
    {
        TiedRows.Clear();
        // Only totals shared by two or more rows are listed, highest total first, so a unique
        // total never appears here.
        foreach (var group in Rows.GroupBy(r => r.Initiative).Where(g => g.Count() > 1).OrderByDescending(g => g.Key))
            foreach (var row in group) TiedRows.Add(row);
        // HasTies is computed from TiedRows, so bindings must be told it changed after the
        // rebuild.
        OnPropertyChanged(nameof(HasTies));
    }

    public void Save()
    {
        // Values are written onto the existing tracked combatants, so SaveChanges issues updates
        // rather than inserts or deletes.
        foreach (var row in Rows)
        {
            row.Combatant.InitiativeRoll = row.InitiativeRoll;
            row.Combatant.Initiative = row.Initiative;
        }
        _db.SaveChanges();
        // The callback runs only after SaveChanges returns; if saving throws, it is not invoked.
        _saved();
    }
}

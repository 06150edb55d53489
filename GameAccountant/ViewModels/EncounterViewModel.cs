using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Threading;
using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GameAccountant.Views;

namespace GameAccountant.ViewModels;

public partial class EncounterViewModel : ViewModelBase
{
    private readonly GameDb _db;
    private readonly Guid _campaignId;
    private readonly DispatcherTimer _timer;
    private Encounter? _encounter;

    public EncounterViewModel(
        GameDb db,
        Guid campaignId,
        ObservableCollection<Condition> availableConditions,
        ObservableCollection<ActorType> availableCharacterTypes,
        ObservableCollection<object> groupedConditions)
    {
        _db = db;
        _campaignId = campaignId;
        AvailableConditions = availableConditions;
        AvailableCharacterTypes = availableCharacterTypes;
        GroupedConditions = groupedConditions;

        LoadActorLists();

        RefreshEncounterList();
        // When no encounter exists this creates one, so constructing the view model can write to
        // the database.
        LoadMostRecentOrNewEncounter();

        _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        // Each tick only redraws timing on the existing cards. It does not reload or save
        // anything.
        _timer.Tick += (_, _) => RefreshTimingDisplays();
        _timer.Start();
    }

    public ObservableCollection<CombatantCardViewModel> Combatants { get; } = new();
    public ObservableCollection<Actor> AvailableCharacters { get; } = new();
    public ObservableCollection<Actor> AvailableActors { get; } = new();
    public ObservableCollection<Condition> AvailableConditions { get; }
    public ObservableCollection<ActorType> AvailableCharacterTypes { get; }
    public ObservableCollection<object> GroupedConditions { get; }
    public ObservableCollection<Encounter> EncounterHistory { get; } = new();

    [ObservableProperty]
    public partial int EncounterNumber { get; set; }

    [ObservableProperty]
    public partial int CurrentRound { get; set; } = 1;

    [ObservableProperty]
    public partial string CurrentActorName { get; set; } = "-";

    [ObservableProperty]
    public partial string OnDeckName { get; set; } = "-";

    [ObservableProperty]
    public partial Encounter? SelectedEncounter { get; set; }

    [ObservableProperty]
    public partial Actor? SelectedCharacter { get; set; }

    [ObservableProperty]
    public partial double NewCharacterInitiative { get; set; }

    [ObservableProperty]
    public partial int NewCharacterInitiativeRoll { get; set; }

    [ObservableProperty]
    public partial int NewCharacterArmorClass { get; set; } = 10;

    [ObservableProperty]
    public partial int NewCharacterMaxHitPoints { get; set; } = 10;

    [ObservableProperty]
    public partial Actor? SelectedActor { get; set; }

    [ObservableProperty]
    public partial string NewActorName { get; set; } = string.Empty;

    [ObservableProperty]
    public partial double NewActorInitiative { get; set; }

    [ObservableProperty]
    public partial int NewActorInitiativeRoll { get; set; }

    [ObservableProperty]
    public partial int NewActorArmorClass { get; set; } = 10;

    [ObservableProperty]
    public partial int NewActorMaxHitPoints { get; set; } = 10;

    [RelayCommand]
    private void NewEncounter()
    {
        // The tracker numbers the encounter within the campaign, enrols the active party with
        // rolled initiatives and saves, before LoadEncounter reads the encounter back with Find.
        var encounter = EncounterTracker.Begin(_db, _campaignId);
        RefreshEncounterList();
        LoadEncounter(encounter.Id);
    }

    [RelayCommand]
    private void EditInitiative()
    {
        var encounter = _encounter;
        // With no combatants there is nothing to rank.
        if (encounter is null || Combatants.Count == 0)
            return;

        var lifetime = Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime;
        // Any open initiative editor is closed first, so only one editor works on the combatant
        // list at a time.
        var openWindows = lifetime?.Windows.OfType<EditInitiativeWindow>().ToList() ?? new List<EditInitiativeWindow>();
        foreach (var openWindow in openWindows)
            openWindow.Close();

        var window = new EditInitiativeWindow
        {
            DataContext = new EditInitiativeViewModel(_db, encounter, Combatants.Select(c => c.Combatant), RefreshCombatants)
        };

        if (lifetime?.MainWindow is not null)
        {
            window.Show(lifetime.MainWindow);
            return;
        }

        window.Show();
    }

    partial void OnSelectedEncounterChanged(Encounter? value)
    {
        // LoadEncounter sets SelectedEncounter itself. The id check stops that assignment from
        // loading the same encounter a second time.
        if (value is not null && value.Id != _encounter?.Id)
            LoadEncounter(value.Id);
    }

    partial void OnSelectedCharacterChanged(Actor? value)
    {
        if (value is null)
            return;

        NewCharacterMaxHitPoints = value.HpMax;
        // The armor class is kept on the character's sheet, which every listed character has.
        NewCharacterArmorClass = _db.GameCharacters.First(g => g.ActorId == value.Id).ArmorClass;
    }

    partial void OnSelectedActorChanged(Actor? value)
    {
        if (value is null)
            return;

        NewActorName = value.Label;
        NewActorMaxHitPoints = value.HpMax;
    }

    [RelayCommand]
    private void NextTurn()
    {
        if (_encounter is null)
            return;

        // The tracker closes the current turn (its time and a turn record), hands the turn on in
        // initiative order and raises the round when the order wraps.
        EncounterTracker.NextTurn(_db, _encounter.Id);
        RefreshCombatants();
    }

    [RelayCommand]
    private void AddCharacterCombatant()
    {
        if (_encounter is null || SelectedCharacter is null)
            return;

        // Respect user adjustments made in this form by persisting the values on the character.
        SelectedCharacter.HpMax = NewCharacterMaxHitPoints;

        EncounterTracker.Enroll(_db, _encounter.Id, SelectedCharacter.Id, SelectedCharacter.Label,
            (NewCharacterInitiativeRoll, NewCharacterInitiative), NewCharacterArmorClass);
        _db.SaveChanges();
        RefreshCombatants();
        EnsureCurrentTimerRunning();
    }

    [RelayCommand]
    private void AddActorCombatant()
    {
        if (_encounter is null || string.IsNullOrWhiteSpace(NewActorName))
            return;

        // The selected actor is reused only while the typed name still matches it. Otherwise the
        // first actor with that exact name is used, and a new actor is created only when none
        // matches.
        var actor = SelectedActor is not null && SelectedActor.Label == NewActorName
            ? SelectedActor
            : AvailableActors.FirstOrDefault(a => a.Label == NewActorName);

        if (actor is null)
        {
            // A new actor joins this campaign as a monster, as the tracker's spawned ones do.
            actor = new Actor
            {
                Id = Guid.CreateVersion7(),
                CampaignId = _campaignId,
                ActorTypeId = ActorType.MonsterId,
                Label = NewActorName,
                HpMax = NewActorMaxHitPoints
            };
            _db.Actors.Add(actor);
            AvailableActors.Add(actor);
        }
        else
        {
            // An existing actor takes the form's hit points; the armor class is the seat's own.
            actor.HpMax = NewActorMaxHitPoints;
        }

        EncounterTracker.Enroll(_db, _encounter.Id, actor.Id, NewActorName,
            (NewActorInitiativeRoll, NewActorInitiative), NewActorArmorClass);
        _db.SaveChanges();

        // SelectedActor is cleared after the name. OnSelectedActorChanged ignores null, so the
        // empty name stays.
        NewActorName = string.Empty;
        SelectedActor = null;
        RefreshCombatants();
        EnsureCurrentTimerRunning();
    }

    private void OnCombatantInitiativeChanged(CombatantCardViewModel card)
    {
        RefreshCombatants();
    }

    private void RemoveCombatant(CombatantCardViewModel card)
    {
        if (_encounter is null)
            return;

        // The row is marked with DeletedUtc rather than removed from the context.
        card.Combatant.DeletedUtc = DateTime.UtcNow;
        // The turn passes to the next visible combatant, as Next Turn would hand it; with fewer
        // than two the pointer is cleared, and EnsureCurrentTimerRunning below falls back to the
        // first. Either way it starts the new turn's clock. The removal is not saved yet, so the
        // order read here still holds the removed one.
        if (_encounter.CurrentCombatantId == card.Combatant.Id)
        {
            var acting = EncounterTracker.VisibleOrder(_db, _encounter.Id);
            _encounter.CurrentCombatantId = acting.Count > 1
                ? acting[(acting.FindIndex(c => c.Id == card.Combatant.Id) + 1) % acting.Count].Id
                : null;
        }

        _db.SaveChanges();
        RefreshCombatants();
        EnsureCurrentTimerRunning();
    }

    private void EnsureCurrentTimerRunning()
    {
        if (_encounter is null)
            return;

        // Only those who take turns can hold the current one.
        var combatants = EncounterTracker.VisibleOrder(_db, _encounter.Id);
        if (combatants.Count == 0)
            return;

        // This falls back to the first combatant in turn order when the stored current id matches
        // no one who takes turns, such as when the first combatant is added.
        var current = combatants.FirstOrDefault(c => c.Id == _encounter.CurrentCombatantId)
                      ?? combatants[0];
        _encounter.CurrentCombatantId = current.Id;
        // ??= keeps an already running turn's start time, so adding or removing combatants does
        // not reset the current turn's clock.
        current.TurnStartedUtc ??= DateTime.UtcNow;

        _db.SaveChanges();
        RefreshCombatants();
    }

    private void RefreshCombatants()
    {
        // Cards are rebuilt from the entities on every refresh rather than updated in place.
        Combatants.Clear();
        if (_encounter is null)
        {
            CurrentActorName = "-";
            OnDeckName = "-";
            CurrentRound = 1;
            EncounterNumber = 0;
            return;
        }

        // Initiative order, highest first, ties by name: each card's Position follows it.
        var orderedCombatants = EncounterTracker.Roster(_db, _encounter.Id);

        var currentIndex = orderedCombatants.FindIndex(c => c.Id == _encounter.CurrentCombatantId);
        // On deck is whom Next Turn makes current, so it is counted among those who take turns:
        // hidden combatants are passed over. The slot needs at least two of them and a known
        // current one. It wraps too, so when the last one is current, the first is on deck.
        var acting = EncounterTracker.VisibleOrder(_db, _encounter.Id);
        var actingIndex = acting.FindIndex(c => c.Id == _encounter.CurrentCombatantId);
        int onDeckIndex = acting.Count > 1 && actingIndex >= 0
            ? orderedCombatants.FindIndex(c => c.Id == acting[(actingIndex + 1) % acting.Count].Id)
            : -1;
        for (int i = 0; i < orderedCombatants.Count; i++)
        {
            var card = new CombatantCardViewModel(_db, orderedCombatants[i], RemoveCombatant, OnCombatantInitiativeChanged,
                AvailableConditions, AvailableCharacterTypes, GroupedConditions)
            {
                IsCurrentTurn = i == currentIndex,
                IsOnDeck = i == onDeckIndex,
                Position = i + 1
            };
            card.RefreshTiming();
            Combatants.Add(card);
        }

        CurrentRound = _encounter.CurrentRound;
        EncounterNumber = _encounter.Number;
        CurrentActorName = currentIndex >= 0 ? orderedCombatants[currentIndex].Label : "-";
        OnDeckName = onDeckIndex >= 0 ? orderedCombatants[onDeckIndex].Label : "-";
    }

    private void RefreshTimingDisplays()
    {
        foreach (var card in Combatants)
            card.RefreshTiming();
    }

    /// <summary>Stops the turn clock's redraws, once the main window lets this screen go.</summary>
    public void Stop() => _timer.Stop();

    public void RefreshFromDatabase()
    {
        AvailableCharacters.Clear();
        AvailableActors.Clear();
        LoadActorLists();

        RefreshEncounterList();

        // If the shown encounter no longer exists in the database, this falls back to the latest
        // encounter or a new one.
        // It is read again rather than redrawn: a refresh from sync clears the tracked entities.
        if (_encounter is not null && _db.Encounters.Any(e => e.Id == _encounter.Id))
            LoadEncounter(_encounter.Id);
        else
            LoadMostRecentOrNewEncounter();
    }

    /// <summary>
    /// The campaign's player characters (those with a sheet), and its other actors: characters
    /// are left out of the actor list so they do not appear in both.
    /// </summary>
    private void LoadActorLists()
    {
        foreach (var character in CampaignCharacters.Of(_db, _campaignId))
            AvailableCharacters.Add(character);

        foreach (var actor in _db.Actors.Where(a => a.CampaignId == _campaignId && a.ActorTypeId != ActorType.PlayerCharacterId)
                     .OrderBy(a => a.Label).ToList())
            AvailableActors.Add(actor);
    }

    private void RefreshEncounterList()
    {
        EncounterHistory.Clear();
        foreach (var encounter in _db.Encounters.Where(e => e.CampaignId == _campaignId).OrderByDescending(e => e.Number).ToList())
            EncounterHistory.Add(encounter);
    }

    private void LoadEncounter(Guid id)
    {
        // Find may return null, and RefreshCombatants then resets the header to its empty values.
        _encounter = _db.Encounters.Find(id);
        SelectedEncounter = _encounter;
        RefreshCombatants();
    }

    private void LoadMostRecentOrNewEncounter()
    {
        var latest = _db.Encounters.Where(e => e.CampaignId == _campaignId).OrderByDescending(e => e.Number).FirstOrDefault();
        if (latest is null)
        {
            NewEncounter();
            return;
        }

        LoadEncounter(latest.Id);
    }
}

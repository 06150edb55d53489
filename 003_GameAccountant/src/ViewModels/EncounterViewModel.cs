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
    private readonly DispatcherTimer _timer;
    private Encounter? _encounter;

    public EncounterViewModel(
        GameDb db,
        ObservableCollection<Condition> availableConditions,
        ObservableCollection<CharacterType> availableCharacterTypes,
        ObservableCollection<object> groupedConditions)
    {
        _db = db;
        AvailableConditions = availableConditions;
        AvailableCharacterTypes = availableCharacterTypes;
        GroupedConditions = groupedConditions;

        foreach (var character in _db.Characters.OrderBy(c => c.Name).ToList())
            AvailableCharacters.Add(character);

        // Actors whose Id matches a character are left out, so characters do not also appear in
        // the actor list.
        foreach (var actor in _db.Actors.Where(a => !_db.Characters.Select(c => c.Id).Contains(a.Id)).OrderBy(a => a.Name).ToList())
            AvailableActors.Add(actor);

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
    public ObservableCollection<Character> AvailableCharacters { get; } = new();
    public ObservableCollection<Actor> AvailableActors { get; } = new();
    public ObservableCollection<Condition> AvailableConditions { get; }
    public ObservableCollection<CharacterType> AvailableCharacterTypes { get; }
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
    public partial Character? SelectedCharacter { get; set; }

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
        // The next number is one past the highest existing number, not the count. Existing 1, 2, 5
        // gives 6, and an empty table gives 1.
        int number = _db.Encounters.Any() ? _db.Encounters.Max(e => e.Number) + 1 : 1;
        var encounter = new Encounter
        {
            Id = Guid.CreateVersion7(),
            Number = number,
            CurrentRound = 1,
            CreatedUtc = DateTime.UtcNow
        };
        _db.Encounters.Add(encounter);

        foreach (var character in _db.Characters.Where(c => c.IsActive).ToList())
        {
            // Next(1, 21) excludes its upper bound, giving 1 to 20. Roll 14 with bonus 3 gives
            // Initiative 17.
            var roll = Random.Shared.Next(1, 21);
            _db.EncounterCombatants.Add(new EncounterCombatant
            {
                Id = Guid.CreateVersion7(),
                EncounterId = encounter.Id,
                CharacterId = character.Id,
                Name = character.Name,
                ArmorClass = character.ArmorClass,
                InitiativeRoll = roll,
                Initiative = roll + character.InitiativeBonus
            });
        }

        // The encounter number in the name keeps each encounter's monsters apart, because
        // AddActorCombatant looks actors up by name.
        var monster1 = new Actor { Id = Guid.CreateVersion7(), Name = $"Monster 1 [{number}]", ArmorClass = 10, MaxHitPoints = 10, IsActive = true };
        var monster2 = new Actor { Id = Guid.CreateVersion7(), Name = $"Monster 2 [{number}]", ArmorClass = 10, MaxHitPoints = 10, IsActive = true };
        _db.Actors.Add(monster1);
        _db.Actors.Add(monster2);
        AvailableActors.Add(monster1);
        AvailableActors.Add(monster2);

        foreach (var monster in new[] { monster1, monster2 })
        {
            var roll = Random.Shared.Next(1, 21) + monster.InitiativeBonus;
            _db.EncounterCombatants.Add(new EncounterCombatant
            {
                Id = Guid.CreateVersion7(),
                EncounterId = encounter.Id,
                ActorId = monster.Id,
                Name = monster.Name,
                ArmorClass = monster.ArmorClass,
                InitiativeRoll = roll,
                Initiative = roll
            });
        }

        // One SaveChanges commits the encounter, its combatants and the new actors together,
        // before LoadEncounter reads the encounter back with Find.
        _db.SaveChanges();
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

    partial void OnSelectedCharacterChanged(Character? value)
    {
        if (value is not null)
            NewCharacterMaxHitPoints = value.MaxHitPoints;
    }

    partial void OnSelectedActorChanged(Actor? value)
    {
        if (value is null)
            return;

        NewActorName = value.Name;
        NewActorArmorClass = value.ArmorClass;
        NewActorMaxHitPoints = value.MaxHitPoints;
    }

    [RelayCommand]
    private void NextTurn()
    {
        if (_encounter is null)
            return;

        var combatants = LoadCombatants(_encounter.Id);
        if (combatants.Count == 0)
            return;

        var currentIndex = combatants.FindIndex(c => c.Id == _encounter.CurrentCombatantId);
        if (currentIndex >= 0)
        {
            var current = combatants[currentIndex];
            // Time is only added when the turn was actually started. A combatant with no
            // TurnStartedUtc gets neither seconds nor a TurnsTaken increment.
            if (current.TurnStartedUtc is not null)
            {
                current.TotalTurnSeconds += (DateTime.UtcNow - current.TurnStartedUtc.Value).TotalSeconds;
                current.TurnsTaken++;
                current.TurnStartedUtc = null;
            }
        }

        // The index wraps to the front. With 4 combatants and the current at index 3, the next is
        // (3 + 1) % 4 = 0. With no current combatant (-1), play starts at index 0.
        int nextIndex = currentIndex < 0 ? 0 : (currentIndex + 1) % combatants.Count;
        // The round only advances on a wrap from an existing current combatant, so starting the
        // first turn leaves round 1 unchanged.
        if (currentIndex >= 0 && nextIndex == 0)
            _encounter.CurrentRound++;

        var next = combatants[nextIndex];
        next.TurnStartedUtc = DateTime.UtcNow;
        _encounter.CurrentCombatantId = next.Id;

        _db.SaveChanges();
        RefreshCombatants();
    }

    [RelayCommand]
    private void AddCharacterCombatant()
    {
        if (_encounter is null || SelectedCharacter is null)
            return;

        // Respect user adjustments made in this form by persisting the values on the character.
        SelectedCharacter.MaxHitPoints = NewCharacterMaxHitPoints;

        var combatant = new EncounterCombatant
        {
            Id = Guid.CreateVersion7(),
            EncounterId = _encounter.Id,
            CharacterId = SelectedCharacter.Id,
            Name = SelectedCharacter.Name,
            Initiative = NewCharacterInitiative,
            InitiativeRoll = NewCharacterInitiativeRoll,
            ArmorClass = NewCharacterArmorClass
        };
        _db.EncounterCombatants.Add(combatant);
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
        var actor = SelectedActor is not null && SelectedActor.Name == NewActorName
            ? SelectedActor
            : AvailableActors.FirstOrDefault(a => a.Name == NewActorName);

        if (actor is null)
        {
            actor = new Actor
            {
                Id = Guid.CreateVersion7(),
                Name = NewActorName,
                ArmorClass = NewActorArmorClass,
                MaxHitPoints = NewActorMaxHitPoints
            };
            _db.Actors.Add(actor);
            AvailableActors.Add(actor);
        }
        else
        {
            // An existing actor takes the form's hit points, but its ArmorClass is left as stored.
            actor.MaxHitPoints = NewActorMaxHitPoints;
        }

        var combatant = new EncounterCombatant
        {
            Id = Guid.CreateVersion7(),
            EncounterId = _encounter.Id,
            ActorId = actor.Id,
            Name = NewActorName,
            Initiative = NewActorInitiative,
            InitiativeRoll = NewActorInitiativeRoll,
            ArmorClass = NewActorArmorClass
        };
        _db.EncounterCombatants.Add(combatant);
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
        // The current pointer is cleared so that EnsureCurrentTimerRunning below reassigns the
        // turn to the first combatant in order.
        if (_encounter.CurrentCombatantId == card.Combatant.Id)
            _encounter.CurrentCombatantId = null;

        _db.SaveChanges();
        RefreshCombatants();
        EnsureCurrentTimerRunning();
    }

    private void EnsureCurrentTimerRunning()
    {
        if (_encounter is null)
            return;

        var combatants = LoadCombatants(_encounter.Id);
        if (combatants.Count == 0)
            return;

        // This falls back to the first combatant in turn order when the stored current id no
        // longer matches anyone, such as after the current combatant is removed.
        var current = combatants.FirstOrDefault(c => c.Id == _encounter.CurrentCombatantId)
                      ?? combatants[0];
        _encounter.CurrentCombatantId = current.Id;
        // ??= keeps an already running turn's start time, so adding or removing combatants does
        // not reset the current turn's clock.
        current.TurnStartedUtc ??= DateTime.UtcNow;

        _db.SaveChanges();
        RefreshCombatants();
    }

    /// <summary>
    /// Turn order is highest Initiative first, ties broken by Name. NextTurn,
    /// EnsureCurrentTimerRunning and RefreshCombatants all index into this same ordering, so
    /// changing it changes who acts next and each card's Position. The sort runs in memory after
    /// ToList.
    /// </summary>
    private System.Collections.Generic.List<EncounterCombatant> LoadCombatants(Guid encounterId) =>
        _db.EncounterCombatants
            .Where(c => c.EncounterId == encounterId)
            .ToList()
            .OrderByDescending(c => c.Initiative)
            .ThenBy(c => c.Name)
            .ToList();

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

        var orderedCombatants = LoadCombatants(_encounter.Id);

        var currentIndex = orderedCombatants.FindIndex(c => c.Id == _encounter.CurrentCombatantId);
        // The on-deck slot needs at least two combatants and a known current one. It wraps too, so
        // when the last combatant is current, index 0 is on deck.
        int onDeckIndex = orderedCombatants.Count > 1 && currentIndex >= 0
            ? (currentIndex + 1) % orderedCombatants.Count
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
        CurrentActorName = currentIndex >= 0 ? orderedCombatants[currentIndex].Name : "-";
        OnDeckName = onDeckIndex >= 0 ? orderedCombatants[onDeckIndex].Name : "-";
    }

    private void RefreshTimingDisplays()
    {
        foreach (var card in Combatants)
            card.RefreshTiming();
    }

    public void RefreshFromDatabase()
    {
        AvailableCharacters.Clear();
        foreach (var character in _db.Characters.OrderBy(c => c.Name).ToList())
            AvailableCharacters.Add(character);

        AvailableActors.Clear();
        foreach (var actor in _db.Actors.Where(a => !_db.Characters.Select(c => c.Id).Contains(a.Id)).OrderBy(a => a.Name).ToList())
            AvailableActors.Add(actor);

        RefreshEncounterList();

        // If the shown encounter no longer exists in the database, this falls back to the latest
        // encounter or a new one.
        if (_encounter is not null && _db.Encounters.Any(e => e.Id == _encounter.Id))
            RefreshCombatants();
        else
            LoadMostRecentOrNewEncounter();
    }

    private void RefreshEncounterList()
    {
        EncounterHistory.Clear();
        foreach (var encounter in _db.Encounters.OrderByDescending(e => e.Number).ToList())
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
        var latest = _db.Encounters.OrderByDescending(e => e.Number).FirstOrDefault();
        if (latest is null)
        {
            NewEncounter();
            return;
        }

        LoadEncounter(latest.Id);
    }
}

using System;
using System.Collections.ObjectModel;
using System.Linq;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels;

/// <summary>
/// One combatant's card in the encounter: its seat (name, initiative, armor class), the hit
/// points and conditions of the actor in that seat, the turn clock, and the edit popup.
/// Edits to hit points and conditions are saved at once; the popup's edits on Save.
/// </summary>
public partial class CombatantCardViewModel : ObservableObject
{
    private readonly GameDb _db;
    private readonly Action<CombatantCardViewModel> _onRemove;
    private readonly Action<CombatantCardViewModel> _onInitiativeChanged;

    /// <summary>The actor in the seat; null for a seat tied to none, which has no hit points or conditions.</summary>
    private readonly Actor? _actor;

    /// <summary>The actor's sheet when it is a character: its maximum adjustment counts.</summary>
    private readonly GameCharacter? _character;

    public CombatantCardViewModel(GameDb db, EncounterActor combatant,
        Action<CombatantCardViewModel> onRemove, Action<CombatantCardViewModel> onInitiativeChanged,
        ObservableCollection<Condition> availableConditions,
        ObservableCollection<ActorType> availableCharacterTypes,
        ObservableCollection<object> groupedConditions)
    {
        _db = db;
        Combatant = combatant;
        _onRemove = onRemove;
        _onInitiativeChanged = onInitiativeChanged;
        AvailableConditions = availableConditions;
        AvailableCharacterTypes = availableCharacterTypes;
        GroupedConditions = groupedConditions;

        if (combatant.ActorId is { } actorId)
        {
            _actor = db.Actors.FirstOrDefault(a => a.Id == actorId);
            _character = db.GameCharacters.FirstOrDefault(g => g.ActorId == actorId);
            InitiativeBonus = EncounterTracker.DexModifier(db, actorId, combatant);
        }

        EntityIsCharacter = _character is not null;
        RefreshConditions();
    }

    public EncounterActor Combatant { get; }

    public ObservableCollection<Condition> AvailableConditions { get; }
    public ObservableCollection<ActorType> AvailableCharacterTypes { get; }
    public ObservableCollection<object> GroupedConditions { get; }
    public ObservableCollection<ConditionBadgeViewModel> ActiveConditions { get; } = new();

    /// <summary>Place in the initiative order, from 1.</summary>
    public int Position { get; init; }

    public bool IsCurrentTurn { get; init; }

    public bool IsOnDeck { get; init; }

    public string Name => Combatant.Label;
    public double Initiative => Combatant.Initiative;
    public int Roll => Combatant.InitiativeRoll;
    public int ArmorClass => Combatant.Ac;

    /// <summary>
    /// The actor's Dexterity modifier, as the party's initiative is rolled with; with no score, as
    /// a spawned monster's copy has none, the bonus its initiative was rolled with.
    /// </summary>
    public int InitiativeBonus { get; }

    /// <summary>Whether the seat's actor has a character sheet: only then can its type be switched.</summary>
    public bool EntityIsCharacter { get; }

    /// <summary>The written maximum; a character's adjustment comes on top of it.</summary>
    public int MaxHP
    {
        get => _actor?.HpMax ?? 0;
        set
        {
            if (_actor is null || _actor.HpMax == value) return;
            _actor.HpMax = value;
            SaveHealth();
        }
    }

    public int Damage
    {
        get => _actor?.Damage ?? 0;
        set
        {
            // Damage below zero would raise hit points past the maximum.
            value = Math.Max(0, value);
            if (_actor is null || _actor.Damage == value) return;
            _actor.Damage = value;
            SaveHealth();
        }
    }

    private int Maximum => _actor is null ? 0 : HitPoints.Maximum(_actor, _character);
    private int Current => _actor is null ? 0 : HitPoints.Current(_actor, _character);

    /// <summary>How much of the maximum has been taken off, from 0 (unhurt) to 1; it fills the health bar.</summary>
    public double FractionHurt => Maximum > 0 ? Math.Clamp((double)Damage / Maximum, 0d, 1d) : 0d;

    /// <summary>Hurt or critical by what is left, as the hospital reads it.</summary>
    public bool IsHurt => Damage > 0 && HitPoints.IsHurt(1 - FractionHurt);

    public bool IsCritical => Damage > 0 && HitPoints.IsCritical(1 - FractionHurt);

    public string HealthMax => $"Max {Maximum}";

    public string HealthHurt => $"Now {Current}";

    /// <summary>The running turn's clock on the current card; elsewhere the first condition held.</summary>
    public string TopCondition =>
        IsCurrentTurn && Combatant.TurnStartedUtc is { } started
            ? (DateTime.UtcNow - started).ToString(@"m\:ss")
            : ActiveConditions.FirstOrDefault()?.Name ?? string.Empty;

    /// <summary>Redraws the turn clock; the encounter calls it every second.</summary>
    public void RefreshTiming() => OnPropertyChanged(nameof(TopCondition));

    /// <summary>Choosing a condition applies it to the actor, then clears the choice.</summary>
    [ObservableProperty]
    public partial Condition? SelectedConditionToApply { get; set; }

    partial void OnSelectedConditionToApplyChanged(Condition? value)
    {
        if (value is null || _actor is null) return;

        // Looked up past the filter, so choosing a removed condition again revives its row
        // instead of adding a second one.
        var existing = _db.ActorConditions.IgnoreQueryFilters()
            .FirstOrDefault(ac => ac.ActorId == _actor.Id && ac.ConditionId == value.Id);
        if (existing is null)
            _db.ActorConditions.Add(new ActorCondition { Id = Guid.CreateVersion7(), ActorId = _actor.Id, ConditionId = value.Id });
        else
            existing.DeletedUtc = null;

        _db.SaveChanges();
        RefreshConditions();
        // Cleared after the picker's own update is over: a picker ignores its source while it writes it.
        Dispatcher.UIThread.Post(() => SelectedConditionToApply = null);
    }

    private void RefreshConditions()
    {
        ActiveConditions.Clear();
        if (_actor is null) return;

        foreach (var pair in _db.ActorConditions
                     .Where(ac => ac.ActorId == _actor.Id)
                     .Join(_db.Conditions, ac => ac.ConditionId, c => c.Id, (ac, condition) => new { ac, condition })
                     .OrderBy(x => x.condition.Label)
                     .ToList())
        {
            // Copied into a local so each chip's remove acts on its own row.
            var actorCondition = pair.ac;
            ActiveConditions.Add(new ConditionBadgeViewModel(pair.condition.Label, pair.condition.Description, () =>
            {
                actorCondition.DeletedUtc = DateTime.UtcNow;
                _db.SaveChanges();
                RefreshConditions();
            }));
        }

        OnPropertyChanged(nameof(TopCondition));
    }

    private void SaveHealth()
    {
        _db.SaveChanges();
        OnPropertyChanged(nameof(MaxHP));
        OnPropertyChanged(nameof(Damage));
        OnPropertyChanged(nameof(FractionHurt));
        OnPropertyChanged(nameof(IsHurt));
        OnPropertyChanged(nameof(IsCritical));
        OnPropertyChanged(nameof(HealthMax));
        OnPropertyChanged(nameof(HealthHurt));
    }

    [RelayCommand]
    private void Remove() => _onRemove(this);

    // The edit popup.
    [ObservableProperty]
    public partial bool GrantOpen { get; set; }

    [ObservableProperty]
    public partial string EditName { get; set; } = string.Empty;

    [ObservableProperty]
    public partial int EditArmorClass { get; set; }

    [ObservableProperty]
    public partial double EditInitiative { get; set; }

    [ObservableProperty]
    public partial int EditRoll { get; set; }

    /// <summary>Whether the actor is with the party.</summary>
    [ObservableProperty]
    public partial bool IsActive { get; set; }

    [ObservableProperty]
    public partial ActorType? NewCharacterType { get; set; }

    /// <summary>Opens the popup on the seat's values as they stand.</summary>
    [RelayCommand]
    private void Edit()
    {
        EditName = Combatant.Label;
        EditArmorClass = Combatant.Ac;
        EditInitiative = Combatant.Initiative;
        EditRoll = Combatant.InitiativeRoll;
        IsActive = _actor?.IsActive ?? false;
        NewCharacterType = AvailableCharacterTypes.FirstOrDefault(t => t.Id == _actor?.ActorTypeId);
        GrantOpen = true;
    }

    [RelayCommand]
    private void GrantCancel() => GrantOpen = false;

    [RelayCommand]
    private void GrantSave()
    {
        var reorder = EditInitiative != Combatant.Initiative || EditName != Combatant.Label;
        Combatant.Label = EditName;
        Combatant.Ac = EditArmorClass;
        Combatant.Initiative = EditInitiative;
        Combatant.InitiativeRoll = EditRoll;
        if (_actor is not null)
        {
            _actor.IsActive = IsActive;
            if (EntityIsCharacter && NewCharacterType is not null)
                _actor.ActorTypeId = NewCharacterType.Id;
        }

        _db.SaveChanges();
        GrantOpen = false;

        // A new initiative or name can move the card, so the encounter rebuilds its order.
        if (reorder)
        {
            _onInitiativeChanged(this);
            return;
        }

        OnPropertyChanged(nameof(ArmorClass));
        OnPropertyChanged(nameof(Roll));
    }
}

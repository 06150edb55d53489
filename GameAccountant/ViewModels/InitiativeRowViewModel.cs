using System;
using System.CodeDom.Compiler;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace GameAccountant.ViewModels;

/// <summary>One combatant's row in the initiative window: the die roll, the
/// flat initiative bonus and the resulting initiative. Editing the roll sets the
/// initiative to roll + bonus; editing the initiative sets the roll to its
/// rounded value less the bonus.</summary>
public partial class InitiativeRowViewModel : ObservableObject
{
    private bool _suppress;

    public InitiativeRowViewModel(EncounterActor combatant, int initiativeBonus)
    {
        Combatant       = combatant;
        InitiativeBonus = initiativeBonus;
        // Suppression is on while the stored values load, so one can't recompute the other and
        // both come in exactly as stored.
        _suppress       = true;
        InitiativeRoll  = combatant.InitiativeRoll;
        Initiative      = combatant.Initiative;
        _suppress       = false;
    }

    public EncounterActor     Combatant       { get; }
    public string             Name            => Combatant.Label;
    public int                InitiativeBonus { get; }

    /// <summary>Shown read-only: "+3" / "−2".</summary>
    public string BonusText =>
        InitiativeBonus >= 0 ? $"+{InitiativeBonus}" : $"−{-InitiativeBonus}";

    /// <summary>The die roll; writing it sets the initiative to roll + bonus.</summary>
    [ObservableProperty] private int _initiativeRoll;

    /// <summary>Resulting initiative. Writing it sets the roll to the rounded
    /// value less the bonus.</summary>
    [ObservableProperty] private double _initiative;

    partial void OnInitiativeRollChanged(int value)
    {
        if (_suppress) return;
        // The flag stops the initiative write from bouncing back into the roll.
        _suppress = true;
        Initiative = value + InitiativeBonus;
        _suppress = false;
    }

    partial void OnInitiativeChanged(double value)
    {
        if (_suppress) return;
        _suppress = true;
        // Rounds before taking off the bonus: initiative 15.1 with bonus 3 gives roll 12, so the
        // tie-break tenths stay only on the initiative.
        InitiativeRoll = (int)Math.Round(value) - InitiativeBonus;
        _suppress = false;
    }

    /// <summary>
    /// A tenth breaks a tie; rounding to one place stops float drift, so 14 becomes 14.1, then
    /// 14.2. The setter rewrites the roll from the rounded value, so it stays the same.
    /// </summary>
    [RelayCommand]
    private void Win() => Initiative = Math.Round(Initiative + 0.1, 1);
}

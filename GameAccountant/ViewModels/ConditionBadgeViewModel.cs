using System;
using System.CodeDom.Compiler;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace GameAccountant.ViewModels;

/// <summary>
/// One condition chip shown for a combatant. Its Remove command takes away
/// just that one condition.
/// </summary>
public partial class ConditionBadgeViewModel : ObservableObject
{
    /// <summary>
    /// The chip holds no reference to its combatant; the host's callback decides which condition
    /// goes, so one chip removes only its own.
    /// </summary>
    private readonly Action _onRemove;

    public ConditionBadgeViewModel(string name, string description, Action onRemove)
    {
        Name        = name;
        Description = description;
        _onRemove   = onRemove;
    }

    public string Name        { get; }
    public string Description { get; }

    [RelayCommand]
    private void Remove() => _onRemove();
}

using System;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;

namespace GameAccountant.ViewModels;

/// <summary>
/// One row in a character's action choices.
/// </summary>
public class ActionChoiceRowViewModel : ObservableObject
{
    public ActionChoiceRowViewModel(string label, string detail, FavoredAction? action, Spell? spell, bool isKnown, NewAction? template = null)
    {
        Label    = label;
        // A null detail becomes empty so bindings never see null; label is stored as given.
        Detail   = detail ?? string.Empty;
        Action   = action;
        // A suggestion passes null here, as the Spell property allows.
        Spell    = spell;
        IsKnown  = isKnown;
        Template = template;
    }

    public string Label { get; }
    public string Detail { get; }
    public FavoredAction? Action { get; }

    /// <summary>The spell behind a spell choice, or null for a suggestion.</summary>
    public Spell? Spell { get; }

    /// <summary>What Add creates, or null.</summary>
    public NewAction? Template { get; }

    /// <summary>Whether the character already has this action.</summary>
    public bool IsKnown { get; }

    /// <summary>
    /// A row counts as a spell only when a spell was passed, whatever the action says.
    /// </summary>
    public bool IsSpell => Spell is not null;

    /// <summary>What the pick list prints after the name. Only a spell the character doesn't know is marked.</summary>
    public string KnownMarker => IsSpell && !IsKnown ? "new" : string.Empty;
}
/// <summary>An action's identity, for keeping an existing action or adding a new one.</summary>
public readonly record struct NewAction(
    string Group, string Kind, Guid? RollDefinitionId = null,
    string? ConditionName = null, string? RollExpression = null, string? CounterLabel = null);

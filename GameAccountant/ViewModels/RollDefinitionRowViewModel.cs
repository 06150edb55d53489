/*
 * Keeps one row's editable fields in sync with a RollDefinition and writes each edit to the
 * database as it happens. The constructor copies the entity's values into the generated observable
 * properties. The change hooks fire during that copy, but Save does nothing while _initializing is
 * set. After that, each hook applies its value to the entity and calls SaveChanges on the shared
 * GameDb.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using GameAccountant.Data;
using GameAccountant.Domain;

namespace GameAccountant.ViewModels;

/// <summary>
/// Wraps a <see cref="RollDefinition"/> for row-level editing. Changes push back to the
/// database as the user edits, so no explicit save step.
/// </summary>
public partial class RollDefinitionRowViewModel : ObservableObject
{
    private readonly GameDb _db;
    private bool _initializing;

    public RollDefinitionRowViewModel(GameDb db, RollDefinition definition)
    {
        _db = db;
        Definition = definition;
        _initializing = true;
        try
        {
            Label = definition.Label;
            Description = definition.Description;
            Group = definition.Group;
            CounterLabel = definition.CounterLabel ?? string.Empty;
            Restores = definition.Restores;
        }
        finally
        {
            // Clearing the flag in finally means later edits still save even if a setter throws.
            _initializing = false;
        }
    }

    public RollDefinition Definition { get; }

    public Guid? ActorId => Definition.ActorId;

    [ObservableProperty] private string _label = string.Empty;
    [ObservableProperty] private string _description = string.Empty;
    [ObservableProperty] private string _group = "MainWeapon";
    [ObservableProperty] private string _counterLabel = string.Empty;
    [ObservableProperty] private bool _restores;

    public string Display => Label + "  ·  " + Group;

    private void Save(Action<RollDefinition> apply)
    {
        if (_initializing) return;
        apply(Definition);
        _db.SaveChanges();
    }

    partial void OnLabelChanged(string value)
    {
        Save(d => d.Label = value);
        OnPropertyChanged(nameof(Display));
    }

    partial void OnDescriptionChanged(string value) => Save(d => d.Description = value);

    partial void OnGroupChanged(string value)
    {
        // A blank group is undone by assigning the stored value back. That reassignment runs this
        // hook again and saves the unchanged value.
        if (string.IsNullOrWhiteSpace(value)) { Group = Definition.Group; return; }
        Save(d => d.Group = value);
        OnPropertyChanged(nameof(Display));
    }

    /// <summary>
    /// Whitespace-only input is stored as null, and other input is trimmed, so "  Ammo " is stored
    /// as "Ammo".
    /// </summary>
    partial void OnCounterLabelChanged(string value) => Save(d => d.CounterLabel = string.IsNullOrWhiteSpace(value) ? null : value.Trim());

    partial void OnRestoresChanged(bool value) => Save(d => d.Restores = value);
}

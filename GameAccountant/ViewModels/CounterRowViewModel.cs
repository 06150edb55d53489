using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Data.Converters;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GameAccountant.Models;

namespace GameAccountant.ViewModels;

/// <summary>
/// One preset counter on the character's count sheet.
/// </summary>
public partial class CounterRowViewModel : ViewModelBase
{
    /// <summary>Shows the category's string id as its combo label.</summary>
    public static readonly IValueConverter CategoryLabel =
        new FuncValueConverter<string?, string>(id => id ?? string.Empty);

    [ObservableProperty] private string? _label;

    /// <summary>What the sheet prints under the name. Empty = print the label.</summary>
    [ObservableProperty] private string? _badge;

    /// <summary>The sheet tab this counter appears on — one of <see cref="CounterCategory.Categories"/>.</summary>
    [ObservableProperty] private string? _category;
    [ObservableProperty] private int _count;
    [ObservableProperty] private bool _show;

    /// <summary>Fires (count, label, category) after a step, for history logging and the live push.</summary>
    public Action<int, string?, string?>? Changed;
    public Action<CounterRowViewModel>? DeleteRequested;

    /// <summary>The tabs a counter can be placed on.</summary>
    public IEnumerable<string> Categories => CounterCategory.Categories;

    public CounterRowViewModel(CounterDefinition model)
    {
        _label = model.Label;
        _badge = model.Badge;
        // Goes through the Category property so the model's value is normalized. No handlers are
        // attached yet, so nothing else reacts.
        UpdateCategory(model.Category);
        _count = model.Count;
        // A missing BigBlobPresent counts as shown.
        _show = model.BigBlobPresent?.Show ?? true;
        StepUpCommand = new RelayCommand(StepUp);
        StepDownCommand = new RelayCommand(StepDown);
        DeleteCommand = new RelayCommand(() => DeleteRequested?.Invoke(this));
        // Setting Category here re-enters this handler. The inequality check in UpdateCategory
        // stops it once Normalize returns the value already held.
        PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(Category))
                UpdateCategory(Category);
        };
    }

    /// <summary>Keeps <see cref="Category"/> a member of <see cref="CounterCategory.Categories"/>, so the combo's
    ///     selection lands on a valid entry and the model never keeps a string the sheet can't use.</summary>
    private void UpdateCategory(string? value)
    {
        var normalized = CounterCategory.Normalize(value);
        if (Category != normalized) Category = normalized;
    }

    public IRelayCommand StepUpCommand { get; }
    public IRelayCommand StepDownCommand { get; }
    public IRelayCommand DeleteCommand { get; }

    private void StepUp() => Step(1);
    private void StepDown() => Step(-1);

    private void Step(int delta)
    {
        // Clamped at zero: stepping down from 0 leaves 0, yet Changed still fires. Edits typed
        // into the count box set Count directly and skip both the clamp and Changed.
        Count = Math.Max(0, Count + delta);
        // Reports the clamped count, not the delta.
        Changed?.Invoke(Count, Label, Category);
    }
}

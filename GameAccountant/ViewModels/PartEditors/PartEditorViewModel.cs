/*
 * Gives each kind of roll part (attack, damage, wrap, save and effect) its own editor view model
 * type. The types add no behavior and differ only by type, each holding the row it edits.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using GameAccountant.ViewModels;

namespace GameAccountant.ViewModels.PartEditors;

public abstract class PartEditorViewModel : ViewModelBase
{
    protected PartEditorViewModel(RollPartRowViewModel row) => Row = row;

    /// <summary>
    /// Set once in the constructor; it is the editor's only state.
    /// </summary>
    public RollPartRowViewModel Row { get; }
}

public sealed class AttackPartEditorViewModel(RollPartRowViewModel row) : PartEditorViewModel(row);

public sealed class DamagePartEditorViewModel(RollPartRowViewModel row) : PartEditorViewModel(row);

public sealed class WrapPartEditorViewModel(RollPartRowViewModel row) : PartEditorViewModel(row);

public sealed class SavePartEditorViewModel(RollPartRowViewModel row) : PartEditorViewModel(row);

public sealed class EffectPartEditorViewModel(RollPartRowViewModel row) : PartEditorViewModel(row);

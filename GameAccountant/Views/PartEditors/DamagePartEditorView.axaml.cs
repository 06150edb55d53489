using Avalonia.Controls;

namespace GameAccountant.Views.PartEditors;

/// <summary>One DamagePart's editor: a dice box, a flat modifier box, and the ability that adds,
/// with a checkbox for whether the character's proficiency rides along.</summary>
public partial class DamagePartEditorView : UserControl
{
    public DamagePartEditorView()
    {
        // The markup compiles its bindings against DamagePartEditorViewModel, so the DataContext
        // must be one.
        InitializeComponent();
    }
}

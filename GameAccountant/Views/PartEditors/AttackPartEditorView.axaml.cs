using Avalonia.Controls;
using GameAccountant.ViewModels;

namespace GameAccountant.Views.PartEditors;

public partial class AttackPartEditorView : UserControl
{
    /// <summary>
    /// The DataContext must be an AttackPartEditorViewModel, which the bindings expect.
    /// </summary>
    public AttackPartEditorView()
    {
        InitializeComponent();
    }
}

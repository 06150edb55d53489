/*
 * Avalonia user control whose constructor only loads its XAML-defined layout.
 */
using Avalonia.Controls;

namespace GameAccountant.Views.PartEditors;

public partial class EffectPartEditorView : UserControl
{
    public EffectPartEditorView()
    {
        InitializeComponent();
    }
}

/*
 * Avalonia user control whose constructor just loads its markup-defined layout.
 */
using Avalonia.Controls;

#nullable disable

namespace GameAccountant.Views.PartEditors;

public partial class SavePartEditorView : UserControl
{
    public SavePartEditorView()
    {
        InitializeComponent();
    }
}

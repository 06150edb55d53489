/*
 * Avalonia user control that only loads its markup-defined layout when constructed.
 */
using Avalonia.Controls;

namespace GameAccountant.Views;

public partial class EncounterView : UserControl
{
    public EncounterView()
    {
        InitializeComponent();
    }
}

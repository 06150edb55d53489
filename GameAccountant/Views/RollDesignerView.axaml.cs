/*
 * Avalonia user control whose constructor only loads its paired XAML layout.
 */
using Avalonia.Controls;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

public partial class RollDesignerView : UserControl
{
    public RollDesignerView()
    {
        // Without this call the view's XAML-declared content is never built.
        InitializeComponent();
    }
}

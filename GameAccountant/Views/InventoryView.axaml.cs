using Avalonia.Controls;

namespace GameAccountant.Views;

/// <summary>What each character carries, and the library of things they could have</summary>
public partial class InventoryView : UserControl
{
    /// <summary>
    /// Bindings in the markup are compiled against InventoryViewModel, so DataContext must be one.
    /// </summary>
    public InventoryView()
    {
        InitializeComponent();
    }
}

/*
 * Avalonia window that calls SyncFromStore on its view model each time it is activated.
 */
using Avalonia.Controls;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

public partial class AttributesWindow : Window
{
    public AttributesWindow()
    {
        InitializeComponent();
        // Does nothing when DataContext is null or not an AttributesViewModel.
        Activated += (_, _) => (DataContext as AttributesViewModel)?.SyncFromStore();
    }
}

/*
 * Window that asks its counters view model to resync from the store each time it is activated.
 */
using Avalonia.Controls;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

#pragma warning disable AVLN3001
public partial class CountersWindow : Window
{
    public CountersWindow()
    {
        InitializeComponent();
        // Nothing happens when DataContext is unset or is not a CountersViewModel.
        Activated += (_, _) => (DataContext as CountersViewModel)?.SyncFromStore();
    }
}

using Avalonia.Controls;

namespace GameAccountant.Views;

/// <summary>
/// The copies this one can sync with: those found on the network and those added by hand, each
/// with a Sync button, and a form to add one. The opener sets a PeersViewModel as DataContext and
/// detaches it when the window closes.
/// </summary>
public partial class PeersWindow : Window
{
    public PeersWindow()
    {
        InitializeComponent();
    }
}

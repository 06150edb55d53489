using Avalonia.Controls;

namespace GameAccountant.Views;

/// <summary>Home: the greeting shown at start and after switching campaign.</summary>
public partial class WelcomeView : UserControl
{
    public WelcomeView()
    {
        InitializeComponent();
    }
}

using Avalonia.Controls;

namespace GameAccountant.Views;

/// <summary>
/// The spell list for one character: which spells it knows and has prepared. The opener sets a
/// SpellsViewModel as DataContext.
/// </summary>
public partial class SpellsWindow : Window
{
    public SpellsWindow()
    {
        InitializeComponent();
    }
}

using Avalonia.Controls;

namespace GameAccountant.Views;

/// <summary>
/// What a character's sheet offers, group by group: the chosen entries in their order and what
/// could be added. The opener sets an ActionChoiceViewModel as DataContext.
/// </summary>
public partial class ActionChoiceWindow : Window
{
    public ActionChoiceWindow()
    {
        InitializeComponent();
    }
}

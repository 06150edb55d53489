/*
 * Avalonia window code-behind whose constructor builds its controls from the paired XAML markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

public partial class ActionLogWindow : Window
{
    public ActionLogWindow()
    {
        InitializeComponent();
    }
}

/*
 * Avalonia window code-behind: the constructor loads the XAML layout, and the cancel handler
 * closes the window.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace GameAccountant.Views;

public partial class ImportCharacterWindow : Window
{
    public ImportCharacterWindow()
    {
        InitializeComponent();
    }

    private void OnCancel(object? sender, RoutedEventArgs e)
    {
        Close();
    }
}

/*
 * Avalonia window code-behind that loads its markup and closes when cancelled.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

public partial class FetchSheetWindow : Window
{
    public FetchSheetWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Closes the window without passing a result value.
    /// </summary>
    private void OnCancel(object? sender, RoutedEventArgs e) => Close();
}

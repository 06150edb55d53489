using Avalonia.Controls;
using Avalonia.Interactivity;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

/// <summary>
/// The tracker's editor: fixes each combatant's roll and initiative, and
/// resolves ties, then applies the edits on save.
/// </summary>
public partial class EditInitiativeWindow : Window
{
    public EditInitiativeWindow()
    {
        InitializeComponent();
    }

    private void OnCancel(object? sender, RoutedEventArgs e) => Close();

    private void OnSave(object? sender, RoutedEventArgs e)
    {
        // Without an EditInitiativeViewModel as DataContext, nothing is applied and Save closes
        // the window just like Cancel.
        if (DataContext is EditInitiativeViewModel viewModel)
            viewModel.Save();
        Close();
    }
}

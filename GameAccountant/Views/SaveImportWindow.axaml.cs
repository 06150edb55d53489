using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

/// <summary>
/// The import dialog: a save file or address, what merging it would do, and Apply to do it. The
/// opener sets a SaveImportViewModel as DataContext.
/// </summary>
public partial class SaveImportWindow : Window
{
    public SaveImportWindow()
    {
        InitializeComponent();
    }

    /// <summary>Picks a save file from disk and puts its path in the source box.</summary>
    private async void OnBrowse(object? sender, RoutedEventArgs e)
    {
        var files = await StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions { Title = "Import a save" });
        if (files.FirstOrDefault()?.TryGetLocalPath() is { } path && DataContext is SaveImportViewModel import)
            import.Source = path;
    }

    private void OnCancel(object? sender, RoutedEventArgs e) => Close();
}

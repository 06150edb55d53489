using Avalonia.Controls;
using Avalonia.Interactivity;

namespace GameAccountant.Views;

/// <summary>
/// A small, read-out-only view of the build, so that "which version is this?" doesn't have to
/// start with a terminal. Also shows where the save file and the save folder are, which is the
/// thing most worth being able to look up and copy.
/// </summary>
public partial class AboutWindow : Avalonia.Controls.Window
{
    /// <summary>
    /// The opener must set DataContext, or every binding shows nothing.
    /// </summary>
    public AboutWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Enter and Escape also land here, because the button is both default and cancel.
    /// </summary>
    private void OnClose(object sender, RoutedEventArgs e)
    {
        Close();
    }
}

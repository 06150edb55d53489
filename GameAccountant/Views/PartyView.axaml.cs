using Avalonia.Controls;

namespace GameAccountant.Views;

/// <summary>The campaign's party — everyone in it, with their sheets. Members who are
/// with the party are listed in the sidebar and offered when building an encounter;
/// the rest just live in the roster here.</summary>
public partial class PartyView : UserControl
{
    /// <summary>
    /// InitializeComponent loads the XAML; the DataContext must be a PartyViewModel for its
    /// compiled bindings.
    /// </summary>
    public PartyView() => InitializeComponent();
}

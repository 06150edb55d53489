/*
 * Defines shared templates that show counters as badge buttons in the player character view. Both
 * item templates build the same badge, so the primary and secondary lists differ only in how their
 * panels lay the badges out.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;

namespace GameAccountant.Views;

public partial class PlayerCharacterView : UserControl
{
    internal static readonly FuncDataTemplate<object> PrimaryBadgeTemplate =
        new((_, _) => CreateCounterBadge());

    /// <summary>
    /// Primary badges flow into centered rows and wrap when the view is too narrow for a single
    /// line.
    /// </summary>
    internal static readonly ITemplate<Panel?> PrimaryPanelTemplate =
        new FuncTemplate<Panel?>(() => new WrapPanel
        {
            Orientation = Orientation.Horizontal,
            HorizontalAlignment = HorizontalAlignment.Center
        });

    internal static readonly FuncDataTemplate<object> SecondaryBadgeTemplate =
        new((_, _) => CreateCounterBadge());

    /// <summary>
    /// Secondary badges fill a two-column grid row by row.
    /// </summary>
    internal static readonly ITemplate<Panel?> SecondaryPanelTemplate =
        new FuncTemplate<Panel?>(() => new UniformGrid
        {
            Columns = 2
        });

    private static Button CreateCounterBadge()
    {
        var badge = new Button();
        badge.Classes.Add("badge");
        // The binding has no explicit source, so "Description" resolves against the data context
        // the badge receives.
        badge.Bind(ToolTip.TipProperty, new Binding("Description"));

        var menu = new ContextMenu();
        badge.ContextMenu = menu;
        menu.Items.Add(CreateMenuItem("Increment", "IncrementCommand"));
        menu.Items.Add(CreateMenuItem("Decrement", "DecrementCommand"));
        menu.Items.Add(new Separator());
        menu.Items.Add(CreateMenuItem("Edit Counters…", "EditCountersCommand"));

        return badge;
    }

    private static MenuItem CreateMenuItem(string header, string commandPath)
    {
        var item = new MenuItem
        {
            Header = header
        };
        // The command is resolved by path name on the menu item's data context.
        item.Bind(MenuItem.CommandProperty, new Binding(commandPath));
        return item;
    }
}

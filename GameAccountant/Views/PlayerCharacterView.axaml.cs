/*
 * Builds, in code, the controls this view uses for removable badges, counter badges and selectable
 * main actions. Each builder returns a new control whose bindings resolve against whatever item
 * becomes its data context. The only exceptions are the action buttons, which also reach the data
 * context of the nearest enclosing ItemsControl for the shared command and current selection.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.VisualTree;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

public partial class PlayerCharacterView : UserControl
{
    private static Control BuildBadgePanel()
    {
        return new WrapPanel { Orientation = Orientation.Horizontal };
    }

    private static Control BuildRemovableBadge()
    {
        // Shows the item's Name, with its Description as a tooltip. Removal is offered only
        // through the context menu, which calls the item's own RemoveCommand.
        var button = new Button();
        button.Classes.Add("badge");
        button.Bind(ContentControl.ContentProperty, new Binding("Name"));
        button.Bind(ToolTip.TipProperty, new Binding("Description"));

        var remove = new MenuItem { Header = "Remove" };
        remove.Bind(MenuItem.CommandProperty, new Binding("RemoveCommand"));

        var menu = new ContextMenu();
        menu.Items.Add(remove);
        button.ContextMenu = menu;
        return button;
    }

    private static Control BuildCounterPanel()
    {
        return new WrapPanel
        {
            Orientation = Orientation.Horizontal,
            HorizontalAlignment = HorizontalAlignment.Center
        };
    }

    private static Control BuildCounterBadge()
    {
        // The Increment, Decrement and Edit entries all bind to commands on the item itself. The
        // separator keeps the edit entry apart from the two quick changes.
        var button = new Button();
        button.Classes.Add("badge");
        button.Bind(ContentControl.ContentProperty, new Binding("DisplayText"));

        var increment = new MenuItem { Header = "Increment" };
        increment.Bind(MenuItem.CommandProperty, new Binding("IncrementAndLogCommand"));

        var decrement = new MenuItem { Header = "Decrement" };
        decrement.Bind(MenuItem.CommandProperty, new Binding("DecrementAndLogCommand"));

        var editCounters = new MenuItem { Header = "Edit Counters…" };
        editCounters.Bind(MenuItem.CommandProperty, new Binding("ShowDetailsCommand"));

        var menu = new ContextMenu();
        menu.Items.Add(increment);
        menu.Items.Add(decrement);
        menu.Items.Add(new Separator());
        menu.Items.Add(editCounters);
        button.ContextMenu = menu;
        return button;
    }

    private static Control BuildActionButton()
    {
        // The shared GroupName makes every radio in "MainAction" mutually exclusive, so checking
        // one clears the others.
        var radio = new RadioButton
        {
            GroupName = "MainAction",
            FontSize = 16,
            Margin = new Thickness(2, 0, 0, 0)
        };
        radio.Bind(ContentControl.ContentProperty, new Binding("Label"));
        // The command comes from the ancestor ItemsControl's data context, not from the item, so
        // one command serves every action button.
        radio.Bind(Button.CommandProperty, new Binding("DataContext.SelectActionCommand")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(ItemsControl) }
        });
        // An empty Binding passes the item itself, which tells SelectActionCommand which action
        // was clicked.
        radio.Bind(Button.CommandParameterProperty, new Binding());

        // IsChecked is derived one-way from the view model's ChosenAction rather than bound
        // two-way, so only SelectActionCommand changes the choice and the mark follows it.
        var isChosen = new MultiBinding
        {
            Mode = BindingMode.OneWay,
            Converter = PlayerCharacterViewModel.IsChosenAction
        };
        // The converter receives the values in the order they are added: the item first, then the
        // ancestor's SelectedMain.
        isChosen.Bindings.Add(new Binding());
        isChosen.Bindings.Add(new Binding("DataContext.SelectedMain")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(ItemsControl) }
        });
        radio.Bind(ToggleButton.IsCheckedProperty, isChosen);
        return radio;
    }
}

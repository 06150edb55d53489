/*
 * Builds the controls for a character's action choices: radio buttons for main, bonus and free
 * actions, check boxes for conditions, and a wrapping panel. Each button takes its label and
 * command parameter from its own item. Its command comes from the DataContext of the nearest
 * ItemsControl ancestor, reached through FromCharacter. Radio buttons sharing a GroupName uncheck
 * one another.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

public partial class PlayerCharacterView : UserControl
{
    /// <summary>
    /// Inside an item template the DataContext is the item, so the path is prefixed with
    /// "DataContext." and resolved on the enclosing ItemsControl; for example, "SelectedMain"
    /// becomes "DataContext.SelectedMain" on that control.
    /// </summary>
    private static Binding FromCharacter(string path) =>
        new Binding("DataContext." + path)
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(ItemsControl) }
        };

    private static Control BuildMainActionButton()
    {
        var button = new RadioButton
        {
            GroupName = "MainAction",
            FontSize = 16,
            Margin = new Thickness(2, 0, 0, 0)
        };
        button.Bind(RadioButton.ContentProperty, new Binding("Label"));
        button.Bind(RadioButton.CommandProperty, FromCharacter("SelectActionCommand"));
        // An empty Binding passes the item itself, so the command receives the clicked action.
        button.Bind(RadioButton.CommandParameterProperty, new Binding());
        // IsChecked is one-way and is computed from the item and ChosenMainAction, so the check
        // follows the view model's choice and never writes back. Clicking runs the command, which
        // has to update SelectedMain.
        button.Bind(RadioButton.IsCheckedProperty, new MultiBinding
        {
            Mode = BindingMode.OneWay,
            Converter = PlayerCharacterViewModel.IsChosenAction,
            Bindings =
            {
                new Binding(),
                FromCharacter("SelectedMain")
            }
        });
        return button;
    }

    private static Control BuildConditionToggle()
    {
        var toggle = new CheckBox
        {
            FontSize = 16,
            Margin = new Thickness(2, 0, 0, 0)
        };
        toggle.Bind(CheckBox.ContentProperty, new Binding("Label"));
        // The check box uses no command: it binds straight to the item's IsActive, so toggling it
        // changes that item.
        toggle.Bind(CheckBox.IsCheckedProperty, new Binding("IsActive"));
        return toggle;
    }

    private static Control BuildBonusActionButton()
    {
        var button = new RadioButton
        {
            GroupName = "BonusAction",
            FontSize = 16,
            Margin = new Thickness(2, 0, 0, 0)
        };
        button.Bind(RadioButton.ContentProperty, new Binding("Label"));
        button.Bind(RadioButton.CommandProperty, FromCharacter("SelectBonusCommand"));
        // Unlike the main action button, IsChecked is not bound here, so the checked state follows
        // clicks and the group only.
        button.Bind(RadioButton.CommandParameterProperty, new Binding());
        return button;
    }

    private static Control BuildFreeActionButton()
    {
        var button = new RadioButton
        {
            GroupName = "FreeAction",
            FontSize = 16,
            Margin = new Thickness(2, 0, 0, 0)
        };
        button.Bind(RadioButton.ContentProperty, new Binding("Label"));
        button.Bind(RadioButton.CommandProperty, FromCharacter("SelectFreeCommand"));
        button.Bind(RadioButton.CommandParameterProperty, new Binding());
        return button;
    }

    /// <summary>
    /// The panel is returned empty; horizontal wrapping lets buttons flow onto further centred rows
    /// when width runs out.
    /// </summary>
    private static Panel BuildActionsPanel()
    {
        return new WrapPanel
        {
            Orientation = Orientation.Horizontal,
            HorizontalAlignment = HorizontalAlignment.Center
        };
    }
}

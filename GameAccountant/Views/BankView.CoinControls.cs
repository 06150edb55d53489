using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;

namespace GameAccountant.Views;

public partial class BankView : UserControl
{
    /// <summary>Amount entry box; its tooltip shows the coin's name.</summary>
    private static Control BuildAmountBox()
    {
        var box = new TextBox
        {
            Width = 84,
            Margin = new Thickness(6, 0, 0, 0),
            HorizontalContentAlignment = HorizontalAlignment.Center,
        };
        // Bound to the cell's Quantity, which saves the purse when it changes; written once the box
        // is left, so a typed amount is one audited change, not one per keystroke.
        box.Bind(TextBox.TextProperty, new Binding("Quantity") { UpdateSourceTrigger = UpdateSourceTrigger.LostFocus });
        // Unlike the other bindings, this path goes through "Coinage", so the cell's coin names
        // the box.
        box.Bind(ToolTip.TipProperty, new Binding("Coinage.Label"));
        return box;
    }

    /// <summary>One coinage row: name, abbreviation and worth in copper.</summary>
    private static Control BuildCoinRow()
    {
        var grid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("*,90,110"),
            Margin = new Thickness(0, 3, 0, 3),
        };

        var name = new TextBlock
        {
            FontSize = 15,
            VerticalAlignment = VerticalAlignment.Center,
        };
        name.Bind(TextBlock.TextProperty, new Binding("Label"));
        Grid.SetColumn(name, 0);
        grid.Children.Add(name);

        var abbreviation = new TextBlock
        {
            FontSize = 15,
            TextAlignment = TextAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(6, 0, 0, 0),
        };
        abbreviation.Bind(TextBlock.TextProperty, new Binding("Abbreviation"));
        Grid.SetColumn(abbreviation, 1);
        grid.Children.Add(abbreviation);

        var value = new TextBlock
        {
            FontSize = 15,
            TextAlignment = TextAlignment.Right,
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(6, 0, 0, 0),
        };
        // Shows the raw copper number with a " cp" suffix, e.g. 250 becomes "250 cp"; no
        // conversion to other coins happens here.
        value.Bind(TextBlock.TextProperty, new Binding("CopperValue") { StringFormat = "{0} cp" });
        Grid.SetColumn(value, 2);
        grid.Children.Add(value);

        return grid;
    }

    /// <summary>Plain text showing an entry's name.</summary>
    private static Control BuildNameText()
    {
        var text = new TextBlock();
        text.Bind(TextBlock.TextProperty, new Binding("Label"));
        return text;
    }
}

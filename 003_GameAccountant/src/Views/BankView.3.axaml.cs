using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;

namespace GameAccountant.Views;

public partial class BankView : UserControl
{
    /// <summary>Amount entry box; its tooltip shows the item's name.</summary>
    private static Control BuildAmountBox()
    {
        var box = new TextBox
        {
            Width = 84,
            Margin = new Thickness(6, 0, 0, 0),
            HorizontalContentAlignment = HorizontalAlignment.Center,
        };
        // Bound to the data context's Amount, so the box shows nothing useful unless that context
        // has an Amount property.
        box.Bind(TextBox.TextProperty, new Binding("Amount"));
        // Unlike the other bindings, this path goes through "Item", so the data context must
        // expose an Item with a Name; if Item is null the tooltip stays empty rather than failing.
        box.Bind(ToolTip.TipProperty, new Binding("Item.Name"));
        return box;
    }

    /// <summary>One bank row: name, quantity and value in copper.</summary>
    private static Control BuildItemRow()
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
        name.Bind(TextBlock.TextProperty, new Binding("Name"));
        Grid.SetColumn(name, 0);
        grid.Children.Add(name);

        var quantity = new TextBlock
        {
            FontSize = 15,
            TextAlignment = TextAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(6, 0, 0, 0),
        };
        quantity.Bind(TextBlock.TextProperty, new Binding("Quantity"));
        Grid.SetColumn(quantity, 1);
        grid.Children.Add(quantity);

        var value = new TextBlock
        {
            FontSize = 15,
            TextAlignment = TextAlignment.Right,
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(6, 0, 0, 0),
        };
        // Shows the raw copper number with a " cp" suffix, e.g. 250 becomes "250 cp"; no
        // conversion to other coins happens here.
        value.Bind(TextBlock.TextProperty, new Binding("ValueCopper") { StringFormat = "{0} cp" });
        Grid.SetColumn(value, 2);
        grid.Children.Add(value);

        return grid;
    }

    /// <summary>Plain text showing an entry's name.</summary>
    private static Control BuildNameText()
    {
        var text = new TextBlock();
        text.Bind(TextBlock.TextProperty, new Binding("Name"));
        return text;
    }
}

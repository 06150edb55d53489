using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using GameAccountant.ViewModels;

namespace GameAccountant.Views;

public partial class BankView : UserControl
{
    private partial class BankTemplates
    {
        public static object CoinagePanel(IServiceProvider? provider)
        {
            // Header cells are laid out side by side, matching the horizontal panels of the rows
            // below.
            var panel = new StackPanel();
            // Set at template priority, so a style or local value can still override the
            // orientation.
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal, BindingPriority.Template);
            return panel;
        }

        public static object CoinChip(IServiceProvider? provider)
        {
            var caption = new TextBlock();
            caption.Bind(TextBlock.TextProperty, new Binding("Abbreviation"));
            // Width 84 and left margin 6 match the amount box in BankRowCellBox, which keeps each caption
            // over its column of boxes; change both together.
            caption.Width = 84d;
            caption.FontSize = 12d;
            caption.FontWeight = FontWeight.SemiBold;
            caption.Classes.Add("caption");
            caption.TextAlignment = TextAlignment.Center;
            caption.Margin = new Thickness(6d, 0d, 0d, 0d);
            caption.Bind(ToolTip.TipProperty, new Binding("Label"));
            return caption;
        }

        public static object BankRow(IServiceProvider? provider)
        {
            var grid = new Grid();
            // Star, auto and 110-pixel columns are shared with FundRow so both rows' boxes and
            // totals line up. The auto column grows by 90 px per cell (84 width + 6 margin); with
            // 4 cells it is 360 px, and the label gets what is left.
            grid.ColumnDefinitions = new ColumnDefinitions
            {
                new ColumnDefinition(1d, GridUnitType.Star),
                new ColumnDefinition(0d, GridUnitType.Auto),
                new ColumnDefinition(110d, GridUnitType.Pixel),
            };
            grid.Margin = new Thickness(0d, 3d, 0d, 3d);

            var label = new TextBlock();
            grid.Children.Add(label);
            Grid.SetColumn(label, 0);
            label.Bind(TextBlock.TextProperty, new Binding("Name"));
            label.FontSize = 15d;
            label.VerticalAlignment = VerticalAlignment.Center;
            // The label sits in the star column, so a long text is cut with an ellipsis rather
            // than pushing the boxes and total aside.
            label.TextTrimming = TextTrimming.CharacterEllipsis;

            var cells = new ItemsControl();
            grid.Children.Add(cells);
            Grid.SetColumn(cells, 1);
            cells.Bind(ItemsControl.ItemsSourceProperty, new Binding("Cells"));
            cells.ItemsPanel = new FuncTemplate<Panel?>(() => (Panel)BankRowCellsPanel(null));
            // The template is typed to CoinCellViewModel, so it only applies to Cells items
            // of that type.
            cells.ItemTemplate = new FuncDataTemplate<CoinCellViewModel>((_, _) => (Control)BankRowCellBox(null));

            var total = new TextBlock();
            grid.Children.Add(total);
            Grid.SetColumn(total, 2);
            total.Bind(TextBlock.TextProperty, new Binding("TotalText"));
            total.FontSize = 15d;
            total.FontWeight = FontWeight.Bold;
            total.VerticalAlignment = VerticalAlignment.Center;
            total.TextAlignment = TextAlignment.Right;
            total.Margin = new Thickness(6d, 0d, 0d, 0d);

            return grid;
        }

        public static object BankRowCellsPanel(IServiceProvider? provider)
        {
            var panel = new StackPanel();
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal, BindingPriority.Template);
            return panel;
        }

        public static object BankRowCellBox(IServiceProvider? provider)
        {
            var entry = new TextBox();
            // TextBox.Text binds two-way by default, so edits here write back to the cell's Quantity,
            // once the box is left: each write is an audited change, not each keystroke.
            entry.Bind(TextBox.TextProperty, new Binding("Quantity") { UpdateSourceTrigger = UpdateSourceTrigger.LostFocus });
            entry.Width = 84d;
            entry.Margin = new Thickness(6d, 0d, 0d, 0d);
            entry.HorizontalContentAlignment = HorizontalAlignment.Center;
            // Each box's data context is one cell; its tooltip names that cell's coin.
            entry.Bind(ToolTip.TipProperty, new Binding("Coinage.Label"));
            return entry;
        }

        public static object FundRow(IServiceProvider? provider)
        {
            var grid = new Grid();
            grid.ColumnDefinitions = new ColumnDefinitions
            {
                new ColumnDefinition(1d, GridUnitType.Star),
                new ColumnDefinition(0d, GridUnitType.Auto),
                new ColumnDefinition(110d, GridUnitType.Pixel),
            };

            var label = new TextBlock();
            grid.Children.Add(label);
            Grid.SetColumn(label, 0);
            // Fixed caption, unlike the bound label of a character's row.
            label.Text = "Party fund";
            label.FontSize = 15d;
            label.FontWeight = FontWeight.SemiBold;
            label.VerticalAlignment = VerticalAlignment.Center;
            ToolTip.SetTip(label, "Money that belongs to everybody, shared out from the Transfer tab.");

            var cells = new ItemsControl();
            grid.Children.Add(cells);
            Grid.SetColumn(cells, 1);
            cells.Bind(ItemsControl.ItemsSourceProperty, new Binding("Cells"));
            cells.ItemsPanel = new FuncTemplate<Panel?>(() => (Panel)FundRowCellsPanel(null));
            cells.ItemTemplate = new FuncDataTemplate<CoinCellViewModel>((_, _) => BuildAmountBox());

            var total = new TextBlock();
            grid.Children.Add(total);
            Grid.SetColumn(total, 2);
            total.Bind(TextBlock.TextProperty, new Binding("TotalText"));
            total.FontSize = 15d;
            total.FontWeight = FontWeight.Bold;
            total.VerticalAlignment = VerticalAlignment.Center;
            total.TextAlignment = TextAlignment.Right;
            total.Margin = new Thickness(6d, 0d, 0d, 0d);

            return grid;
        }

        public static object FundRowCellsPanel(IServiceProvider? provider)
        {
            var panel = new StackPanel();
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal, BindingPriority.Template);
            return panel;
        }
    }
}

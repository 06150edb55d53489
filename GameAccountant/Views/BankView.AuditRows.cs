using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;

namespace GameAccountant.Views;

public partial class BankView : UserControl
{
	/// <summary>
	/// One ledger line: time, purse, change, balance, kind and who made the change.
	/// </summary>
	internal static Control BuildLedgerRow()
	{
		// Column widths in order: fixed 140 time, star purse, fixed 90 change and balance,
		// fixed 80 kind, star by-whom. Both star columns split what the fixed 400 leave, so only
		// purse and by-whom shrink and need ellipsis trimming.
		var row = new Grid
		{
			ColumnDefinitions = new ColumnDefinitions("140,*,90,90,80,*"),
			Margin = new Thickness(0, 2, 0, 2)
		};

		var time = Cell(row, 0, "When", 13);
		time.Classes.Add("aside");

		var purse = Cell(row, 1, "Purse", 14);
		purse.Margin = new Thickness(6, 0, 0, 0);
		purse.TextTrimming = TextTrimming.CharacterEllipsis;

		var change = Cell(row, 2, "Change", 14);
		change.FontWeight = FontWeight.Bold;
		change.Margin = new Thickness(6, 0, 0, 0);
		change.TextAlignment = TextAlignment.Right;

		var balance = Cell(row, 3, "Balance", 14);
		balance.Margin = new Thickness(6, 0, 0, 0);
		balance.TextAlignment = TextAlignment.Right;

		var kind = Cell(row, 4, "Kind", 13);
		kind.Classes.Add("aside");
		kind.Margin = new Thickness(12, 0, 0, 0);

		var byWhom = Cell(row, 5, "By", 14);
		byWhom.Margin = new Thickness(6, 0, 0, 0);
		byWhom.TextTrimming = TextTrimming.CharacterEllipsis;

		return row;
	}

	/// <summary>
	/// Bindings carry no source, so each cell reads the named property from the DataContext it
	/// inherits from the row.
	/// </summary>
	private static TextBlock Cell(Grid row, int column, string path, double fontSize)
	{
		var cell = new TextBlock
		{
			FontSize = fontSize,
			VerticalAlignment = VerticalAlignment.Center
		};
		// Column must match the order of the ColumnDefinitions string in BuildLedgerRow.
		Grid.SetColumn(cell, column);
		cell.Bind(TextBlock.TextProperty, new Binding(path));
		row.Children.Add(cell);
		return cell;
	}
}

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
	/// One ledger line: time, description, amount, balance, category and note.
	/// </summary>
	internal static Control BuildLedgerRow()
	{
		// Column widths in order: fixed 140 time, star description, fixed 90 amount and balance,
		// fixed 80 category, star note. Both star columns split what the fixed 400 leave, so only
		// description and note shrink and need ellipsis trimming.
		var row = new Grid
		{
			ColumnDefinitions = new ColumnDefinitions("140,*,90,90,80,*"),
			Margin = new Thickness(0, 2, 0, 2)
		};

		var time = Cell(row, 0, "When", 13);
		time.Classes.Add("aside");

		var description = Cell(row, 1, "Purse", 14);
		description.Margin = new Thickness(6, 0, 0, 0);
		description.TextTrimming = TextTrimming.CharacterEllipsis;

		var amount = Cell(row, 2, "Change", 14);
		amount.FontWeight = FontWeight.Bold;
		amount.Margin = new Thickness(6, 0, 0, 0);
		amount.TextAlignment = TextAlignment.Right;

		var balance = Cell(row, 3, "Balance", 14);
		balance.Margin = new Thickness(6, 0, 0, 0);
		balance.TextAlignment = TextAlignment.Right;

		var category = Cell(row, 4, "Kind", 13);
		category.Classes.Add("aside");
		category.Margin = new Thickness(12, 0, 0, 0);

		var note = Cell(row, 5, "By", 14);
		note.Margin = new Thickness(6, 0, 0, 0);
		note.TextTrimming = TextTrimming.CharacterEllipsis;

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

/*
 * Builds one ability's column in code: a name with a tooltip, an editable score, a modifier text
 * and a save checkbox, stacked vertically. Each binding names only a path, so every value comes
 * from the DataContext the panel inherits, and each call returns a fresh panel.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;

namespace GameAccountant.Views;

public partial class PlayerCharacterView : UserControl
{
	/// <summary>
	/// Static, so it uses no view state and can be called for every ability.
	/// </summary>
	private static Control BuildAbilityPanel()
	{
		StackPanel stackPanel = new StackPanel();
		stackPanel.Margin = new Thickness(10.0, 0.0, 10.0, 0.0);
		stackPanel.MinWidth = 72.0;

		TextBlock nameBlock = new TextBlock();
		stackPanel.Children.Add(nameBlock);
		nameBlock.Bind(TextBlock.TextProperty, new Binding("Name"));
		nameBlock.HorizontalAlignment = HorizontalAlignment.Center;
		nameBlock.FontSize = 13.0;
		// The "label" class lets styles target the name and modifier together.
		nameBlock.Classes.Add("label");
		nameBlock.Bind(ToolTip.TipProperty, new Binding("LongName"));

		TextBox scoreBox = new TextBox();
		stackPanel.Children.Add(scoreBox);
		// TextBox.Text binds two-way by default, so typed scores are written back to Score.
		scoreBox.Bind(TextBox.TextProperty, new Binding("Score"));
		scoreBox.MinWidth = 56.0;
		scoreBox.HorizontalContentAlignment = HorizontalAlignment.Center;
		scoreBox.FontSize = 16.0;
		scoreBox.FontWeight = FontWeight.Bold;

		TextBlock modifierBlock = new TextBlock();
		stackPanel.Children.Add(modifierBlock);
		modifierBlock.Bind(TextBlock.TextProperty, new Binding("ModifierText"));
		modifierBlock.HorizontalAlignment = HorizontalAlignment.Center;
		modifierBlock.FontSize = 13.0;
		modifierBlock.Classes.Add("label");

		CheckBox saveBox = new CheckBox();
		stackPanel.Children.Add(saveBox);
		saveBox.Content = "save";
		// IsChecked is also two-way by default, so toggling updates IsSaveProficient.
		saveBox.Bind(ToggleButton.IsCheckedProperty, new Binding("IsSaveProficient"));
		saveBox.FontSize = 11.0;
		saveBox.HorizontalAlignment = HorizontalAlignment.Center;

		return stackPanel;
	}
}

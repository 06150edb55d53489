/*
 * Builds in code the controls for an ability score list: a centred, horizontally wrapping panel
 * and a row for each key-value entry. Each row's DataContext is its entry, so the text binds to
 * the entry's key and value. The roll commands are looked up on the enclosing ItemsControl's
 * DataContext and receive the entry's key.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using GameAccountant.Database.Entities;
using System.Collections.Generic;

namespace GameAccountant.Views;

public partial class PlayerCharacterView 
	: UserControl
{
	private static class AbilityScoreTemplates
	{
		// Row for one entry of type KeyValuePair<AbilityScoreType, AbilityScore>
		public static Control BuildAbilityRow()
		{
			// Four columns: the check button spans the 44 and star columns, the save button takes
			// the second 44, and the proficiency box takes the last 32.
			var row = new Grid
			{
				ColumnDefinitions = new ColumnDefinitions("44,*,44,32"),
				Margin = new Thickness(0, 3, 0, 3)
			};

			var checkButton = new Button();
			row.Children.Add(checkButton);
			Grid.SetColumn(checkButton, 0);
			Grid.SetColumnSpan(checkButton, 2);
			checkButton.Classes.Add("rowaction");
			// The row's DataContext is the entry, which holds no commands, so the command comes
			// from the ancestor ItemsControl's DataContext.
			checkButton.Bind(Button.CommandProperty, ViewModelBinding("RollCheckCommand"));
			// Both roll buttons pass the AbilityScoreType key as the parameter, not the
			// AbilityScore value.
			checkButton.Bind(Button.CommandParameterProperty, new Binding(nameof(KeyValuePair<AbilityScoreType, AbilityScore>.Key)));
			ToolTip.SetTip(checkButton, "Roll a bare check of this ability");

			// The inner 44 column lines up the name with the outer grid's first column, so the
			// modifier starts where the star column begins.
			var checkContent = new Grid
			{
				ColumnDefinitions = new ColumnDefinitions("44,*")
			};
			checkButton.Content = checkContent;

			var nameText = new TextBlock();
			checkContent.Children.Add(nameText);
			Grid.SetColumn(nameText, 0);
			nameText.Bind(TextBlock.TextProperty, new Binding("Key.Key"));
			nameText.FontSize = 15;
			nameText.FontWeight = FontWeight.Bold;
			nameText.VerticalAlignment = VerticalAlignment.Center;

			var modifierText = new TextBlock();
			checkContent.Children.Add(modifierText);
			Grid.SetColumn(modifierText, 1);
			modifierText.Bind(TextBlock.TextProperty, new Binding("Key.ModifierWithSign"));
			modifierText.FontSize = 14;
			modifierText.VerticalAlignment = VerticalAlignment.Center;
			modifierText.Margin = new Thickness(0, 0, 6, 0);

			var saveButton = new Button();
			row.Children.Add(saveButton);
			Grid.SetColumn(saveButton, 2);
			saveButton.Classes.Add("rowaction");
			saveButton.Bind(Button.CommandProperty, ViewModelBinding("RollSaveCommand"));
			saveButton.Bind(Button.CommandParameterProperty, new Binding(nameof(KeyValuePair<AbilityScoreType, AbilityScore>.Key)));
			ToolTip.SetTip(saveButton, "Roll a saving throw of this ability");

			var saveText = new TextBlock();
			saveButton.Content = saveText;
			saveText.Bind(TextBlock.TextProperty, new Binding(nameof(KeyValuePair<AbilityScoreType, AbilityScore>.Value)));
			saveText.FontSize = 15;
			saveText.FontWeight = FontWeight.Bold;
			saveText.VerticalAlignment = VerticalAlignment.Center;

			var proficientBox = new CheckBox();
			row.Children.Add(proficientBox);
			Grid.SetColumn(proficientBox, 3);
			proficientBox.Bind(CheckBox.IsCheckedProperty, new Binding("Value.IsProficientInSave"));
			// Setting MinWidth to 0 lets the checkbox fit inside the 32-wide column.
			proficientBox.MinWidth = 0;
			proficientBox.VerticalAlignment = VerticalAlignment.Center;
			ToolTip.SetTip(proficientBox, "Proficient in the saving throw: adds the proficiency bonus to the save alone.");

			return row;
		}

		public static Panel BuildAbilityPanel()
		{
			var panel = new WrapPanel();
			// Template priority makes these values defaults that local values or styles of higher
			// priority can override.
			panel.SetValue(WrapPanel.OrientationProperty, Orientation.Horizontal, BindingPriority.Template);
			panel.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center, BindingPriority.Template);
			return panel;
		}

		/// <summary>
		/// Resolves the property against the nearest ItemsControl above the bound control, as in
		/// DataContext.RollSaveCommand.
		/// </summary>
		private static Binding ViewModelBinding(string propertyName) =>
			new($"DataContext.{propertyName}")
			{
				RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
				{
					AncestorType = typeof(ItemsControl)
				}
			};
	}
}

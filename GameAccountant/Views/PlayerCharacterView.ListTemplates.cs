/*
 * Sets up the list templates of the player character view in code and builds the skill row used by
 * the skill list. The constructor loads the layout first, then gives each named list its items
 * panel and item template. Counter lists share one pair of builders, and the action lists are
 * paired with their own button builders in a table. Each skill row is a grid whose controls bind
 * to properties of the row's skill item.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;

namespace GameAccountant.Views;

public partial class PlayerCharacterView : UserControl
{
    public PlayerCharacterView()
    {
        // This must run first, because loading the layout is what fills the named list fields used
        // below.
        InitializeComponent();
        // The lists named in the layout take their panels, rows and badges from the builders in
        // the other pieces.
        ConditionBadgeList.ItemsPanel = new FuncTemplate<Panel?>(() => (Panel)BuildBadgePanel());
        // Both template arguments are ignored, so every item gets a fresh badge whose bindings
        // resolve against that item's DataContext.
        ConditionBadgeList.ItemTemplate = new FuncDataTemplate<object>((_, _) => BuildRemovableBadge());
        // All three counter lists get the same panel and badge builders.
        foreach (var counters in new[] { CounterBadgeList, HealthCounterList, AtEaseCounterList })
        {
            counters.ItemsPanel = new FuncTemplate<Panel?>(() => (Panel)BuildCounterPanel());
            counters.ItemTemplate = new FuncDataTemplate<object>((_, _) => BuildCounterBadge());
        }
        SkillList.ItemTemplate = new FuncDataTemplate<object>((_, _) => BuildSkillRow());
        // Each list is paired with the builder for its rows, so ClassEntryList and OtherEntryList
        // share BuildMainActionButton.
        foreach (var (list, build) in new (ItemsControl, Func<Control>)[]
                 {
                     (ClassEntryList, BuildMainActionButton), (OtherEntryList, BuildMainActionButton),
                     (OptionList, BuildConditionToggle), (BonusList, BuildBonusActionButton), (FreeList, BuildFreeActionButton),
                 })
        {
            // BuildActionsPanel is passed as a method group and needs no cast to Panel, unlike the
            // panel builders above.
            list.ItemsPanel = new FuncTemplate<Panel?>(BuildActionsPanel);
            // The foreach variable is fresh on each pass, so each list's template keeps its own
            // builder.
            list.ItemTemplate = new FuncDataTemplate<object>((_, _) => build());
        }
    }

    /// <summary>
    /// Builds one skill row: a button spanning modifier, name and ability that rolls a check,
    /// followed by the proficiency and expertise toggles.
    /// </summary>
    private static Control BuildSkillRow()
    {
        // The three columns 44, star and 44 lie under the roll button, and the two 32-wide columns
        // hold the checkboxes.
        var row = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("44,*,44,32,32"),
            Margin = new Thickness(10, 3, 10, 3)
        };

        var rollButton = new Button();
        Grid.SetColumn(rollButton, 0);
        // The button spans the first three columns, and the inner grid repeats 44,*,44 so
        // modifier, name and ability line up inside it.
        Grid.SetColumnSpan(rollButton, 3);
        rollButton.Classes.Add("rowaction");
        // The row's DataContext is the skill item, so the command is looked up on the DataContext
        // of the nearest ItemsControl ancestor, and the skill's Name is passed as its parameter.
        rollButton.Bind(Button.CommandProperty, new Binding("DataContext.RollSkillCommand")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
            {
                AncestorType = typeof(ItemsControl)
            }
        });
        rollButton.Bind(Button.CommandParameterProperty, new Binding("Name"));
        ToolTip.SetTip(rollButton, "Roll a check of this skill");

        var content = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("44,*,44")
        };

        var modifierText = new TextBlock
        {
            FontSize = 15,
            FontWeight = FontWeight.Bold,
            VerticalAlignment = VerticalAlignment.Center
        };
        Grid.SetColumn(modifierText, 0);
        modifierText.Bind(TextBlock.TextProperty, new Binding("BonusText"));
        content.Children.Add(modifierText);

        var nameText = new TextBlock
        {
            FontSize = 14,
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(0, 0, 6, 0)
        };
        Grid.SetColumn(nameText, 1);
        nameText.Bind(TextBlock.TextProperty, new Binding("Name"));
        content.Children.Add(nameText);

        var abilityText = new TextBlock
        {
            FontSize = 12,
            VerticalAlignment = VerticalAlignment.Center
        };
        Grid.SetColumn(abilityText, 2);
        abilityText.Classes.Add("aside");
        abilityText.Bind(TextBlock.TextProperty, new Binding("AbilityLabel"));
        content.Children.Add(abilityText);

        rollButton.Content = content;
        row.Children.Add(rollButton);

        // A MinWidth of 0 lets the box fit its 32-wide column.
        var proficientBox = new CheckBox
        {
            MinWidth = 0,
            VerticalAlignment = VerticalAlignment.Center
        };
        Grid.SetColumn(proficientBox, 3);
        proficientBox.Bind(CheckBox.IsCheckedProperty, new Binding("IsProficient"));
        ToolTip.SetTip(proficientBox, "Proficient: adds the proficiency bonus.");
        row.Children.Add(proficientBox);

        var expertiseBox = new CheckBox
        {
            MinWidth = 0,
            VerticalAlignment = VerticalAlignment.Center
        };
        Grid.SetColumn(expertiseBox, 4);
        // Checking the box writes HasExpertise back to the skill item, since IsChecked binds two
        // ways by default.
        expertiseBox.Bind(CheckBox.IsCheckedProperty, new Binding("HasExpertise"));
        ToolTip.SetTip(expertiseBox, "Expertise: adds the proficiency bonus a second time.");
        row.Children.Add(expertiseBox);

        // The row is returned detached, and it takes its DataContext from the item container that
        // hosts it.
        return row;
    }
}

using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using GameAccountant.ViewModels;
using GameAccountant.Views;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Tests.App;

/// <summary>
/// The windows that hang off the character sheet and the main menu — counters, campaign
/// attributes, choosing actions, spells — opened by the program's own commands over a save with
/// a wizard and a fighter in the Sunday campaign, each checked on the sheet once it closes.
/// </summary>
// XDG_DATA_HOME, where SaveFile keeps the save, is one for the whole process: tests that move it
// take turns.
[Collection("Save folder")]
public sealed class CharacterWindowsTests : SaveFolderTest
{
    private readonly GameDb _db;
    private readonly Actor _aria;
    private readonly Actor _bram;
    private readonly MainWindow _window;
    private readonly MainWindowViewModel _vm;

    /// <summary>Every window opened while a test runs: the openers keep no handle on theirs.</summary>
    private readonly List<Window> _opened = [];
    private readonly IDisposable _watch;

    public CharacterWindowsTests()
    {
        _db = SaveFile.Open();
        _aria = Character("Aria", ActorClass.WizardId);
        _bram = Character("Bram", ActorClass.FighterId);
        _watch = Window.WindowOpenedEvent.AddClassHandler<Window>((window, _) => _opened.Add(window));
        (_window, _vm) = Open(_db);
    }

    private Actor Character(string label, Guid classId)
    {
        var actor = new Actor { Id = Guid.CreateVersion7(), ActorTypeId = ActorType.PlayerCharacterId, CampaignId = Campaign.SundayId, Label = label, HpMax = 20 };
        _db.Actors.Add(actor);
        _db.GameCharacters.Add(new GameCharacter { Id = Guid.CreateVersion7(), ActorId = actor.Id, FullName = label, ClassId = classId, Level = 1 });
        _db.SaveChanges();
        return actor;
    }

    private PlayerCharacterViewModel Select(Actor character)
    {
        _vm.SelectCharacterCommand.Execute(character);
        Dispatcher.UIThread.RunJobs();
        return Assert.IsType<PlayerCharacterViewModel>(_vm.Content);
    }

    /// <summary>The one window of this kind the command opened, and its view model.</summary>
    private (TWindow Window, TViewModel ViewModel) Opened<TWindow, TViewModel>() where TWindow : Window
    {
        Dispatcher.UIThread.RunJobs();
        var window = Assert.Single(_opened.OfType<TWindow>());
        return (window, Assert.IsType<TViewModel>(window.DataContext));
    }

    private static void Close(Window window)
    {
        window.Close();
        Dispatcher.UIThread.RunJobs();
    }

    /// <summary>Takes these weapons one after another in the choice window, closes it, and gives
    /// the window's weapons as it listed them before closing.</summary>
    private List<string> TakeWeapons(PlayerCharacterViewModel sheet, params string[] labels)
    {
        sheet.ChooseActionsCommand.Execute(null);
        var (window, choice) = Opened<ActionChoiceWindow, ActionChoiceViewModel>();
        var weapons = choice.Sections.Single(s => s.Group == ActionGroup.MainWeapon);
        foreach (var label in labels)
        {
            weapons.SelectedAvailable = weapons.Available.Single(r => r.Label == label);
            choice.AddCommand.Execute(weapons);
        }

        var listed = weapons.Chosen.Select(r => r.Label).ToList();
        Close(window);
        return listed;
    }

    [AvaloniaFact]
    public void A_counter_added_and_stepped_shows_on_the_sheet_and_a_taken_name_is_refused()
    {
        var sheet = Select(_aria);
        sheet.ShowCountersCommand.Execute(CounterTab.Combat);
        var (window, counters) = Opened<CountersWindow, CountersViewModel>();

        counters.NewCounterLabel = "Ki";
        counters.AddCounterCommand.Execute(null);
        var row = Assert.Single(counters.Rows);
        row.IncrementCommand.Execute(null);
        row.IncrementCommand.Execute(null);

        // A second "Ki" would stand for the same stored counter twice.
        counters.NewCounterLabel = "Ki";
        counters.AddCounterCommand.Execute(null);
        Assert.Single(counters.Rows);
        Assert.Contains("Ki", counters.Problem);

        // Nor may another counter be renamed to it.
        counters.NewCounterLabel = "Rage";
        counters.AddCounterCommand.Execute(null);
        counters.Rows.Single(r => r.Label == "Rage").Label = "Ki";
        Assert.Single(_db.Counters.AsNoTracking().Where(c => c.Label == "Ki"));
        counters.Rows.Single(r => r != row).DeleteCommand.Execute(null);

        Close(window);
        Assert.Equal("Ki: 2", Assert.Single(sheet.CounterBadges).DisplayText);
        Assert.Equal(2, _db.Counters.AsNoTracking().Single(c => c.ActorId == _aria.Id).CounterValue);
    }

    [AvaloniaFact]
    public void An_attribute_added_to_the_campaign_or_added_back_shows_on_every_sheet_and_an_empty_name_adds_nothing()
    {
        Select(_aria);
        _vm.EditAttributesCommand.Execute(null);
        var (window, attributes) = Opened<AttributesWindow, AttributesViewModel>();
        var before = attributes.Rows.Count;

        attributes.NewAttributeName = "  ";
        attributes.AddAttributeCommand.Execute(null);
        Assert.Equal(before, attributes.Rows.Count);

        attributes.NewAttributeName = "Lck";
        attributes.AddAttributeCommand.Execute(null);
        // Deleted and added again, it is the same attribute brought back, not a second one beside it.
        attributes.Rows.Single(r => r.Name == "Lck").DeleteCommand.Execute(null);
        attributes.NewAttributeName = "Lck";
        attributes.NewAttributeLongName = "Luck";
        attributes.AddAttributeCommand.Execute(null);
        Close(window);
        Assert.Single(_db.CampaignAbilities.IgnoreQueryFilters().AsNoTracking().Where(a => a.Label == "Lck"));

        // The sheet shown reloads when the window closes; the other one reads it when opened.
        Assert.Contains(Assert.IsType<PlayerCharacterViewModel>(_vm.Content).Attributes, a => a.Name == "Lck");
        Assert.Contains(Select(_bram).Attributes, a => a.Name == "Lck" && a.LongName == "Luck");
    }

    [AvaloniaFact]
    public void A_weapon_chosen_in_the_choice_window_is_on_the_sheet_and_rolls_its_attack_and_damage()
    {
        var sheet = Select(_bram);
        sheet.Attributes.Single(a => a.Name == Ability.Strength).Score = 16;
        sheet.ChooseActionsCommand.Execute(null);
        var (window, choice) = Opened<ActionChoiceWindow, ActionChoiceViewModel>();

        var weapons = choice.Sections.Single(s => s.Group == ActionGroup.MainWeapon);
        weapons.SelectedAvailable = weapons.Available.Single(r => r.Label == "Longsword");
        choice.AddCommand.Execute(weapons);
        Assert.Contains(weapons.Chosen, r => r.Label == "Longsword");
        Close(window);

        var entry = Assert.Single(sheet.ClassEntries, e => e.Label == "Longsword");
        sheet.SelectActionCommand.Execute(entry);
        sheet.MainActionCommand.Execute(null);
        // Strength's +3 and a first level's proficiency of +2 go on the attack.
        Assert.Matches(@"Longsword: `1d20cs20 \[[^\]]+\] \+ 5` = \d+", sheet.ResultsText);
        Assert.Single(_db.GameEvents.AsNoTracking().Where(e => e.ActorId == _bram.Id));
        // The damage rolls only on a hit, so it is read as stored: slashing, Strength's +3 added,
        // the dice doubled on a crit.
        var damage = _db.RollParts.AsNoTracking()
            .Single(p => p.RollDefinitionId == entry.Action!.RollDefinitionId && p.Kind == RollPartKind.Damage);
        Assert.Equal((Applicability.OnHit, "slashing"), (damage.AppliesWhen, damage.DamageType));
        Assert.Equal("2d8 [Base] + 3 [Base_Bonus]", RollPartPreview.BuildDamage(
            RollData.StatsFor(_db, _bram.Id), RollData.ProfileFor(_db, _bram.Id), damage, isCritical: true));
    }

    /// <summary>A ranged weapon's plan attacks and deals damage with Dexterity; a melee one keeps Strength.</summary>
    [AvaloniaFact]
    public void A_ranged_weapon_chosen_in_the_choice_window_rolls_on_dexterity()
    {
        var sheet = Select(_bram);
        TakeWeapons(sheet, "Dagger", "Longbow");

        // Both the attack and the damage of each weapon's plan carry its ability.
        string[] Abilities(string weapon)
        {
            var plan = sheet.ClassEntries.Single(e => e.Label == weapon).Action!.RollDefinitionId;
            return _db.RollParts.AsNoTracking().Where(p => p.RollDefinitionId == plan).OrderBy(p => p.Order).Select(p => p.Ability!).ToArray();
        }
        Assert.Equal([Ability.Dexterity, Ability.Dexterity], Abilities("Longbow"));
        Assert.Equal([Ability.Strength, Ability.Strength], Abilities("Dagger"));
    }

    /// <summary>Weapons taken one after another stand in the order taken, in the window and on the sheet.</summary>
    [AvaloniaFact]
    public void Weapons_taken_one_after_another_stand_in_the_order_taken()
    {
        var sheet = Select(_bram);
        string[] taken = ["Dagger", "Longsword", "Club", "Mace"];

        Assert.Equal(taken, TakeWeapons(sheet, taken));
        Assert.Equal(taken, sheet.ClassEntries.Select(e => e.Label));
        // The first taken is the main action the sheet falls back on.
        Assert.Equal("Dagger", sheet.SelectedMain?.Label);
    }

    [AvaloniaFact]
    public void The_potion_chosen_in_the_choice_window_restores_hit_points_and_spends_a_potion()
    {
        _db.Counters.Add(new Counter { Id = Guid.CreateVersion7(), ActorId = _bram.Id, Label = "Potions", CounterValue = 2 });
        _bram.Damage = 15;
        _db.SaveChanges();
        var sheet = Select(_bram);
        sheet.ChooseActionsCommand.Execute(null);
        var (window, choice) = Opened<ActionChoiceWindow, ActionChoiceViewModel>();

        var other = choice.Sections.Single(s => s.Group == ActionGroup.MainOther);
        other.SelectedAvailable = other.Available.Single(r => r.Label == "Potion (12 HP)");
        choice.AddCommand.Execute(other);
        Close(window);

        sheet.SelectActionCommand.Execute(Assert.Single(sheet.OtherEntries));
        sheet.MainActionCommand.Execute(null);
        // 2d4+2 gives back 4 to 10 of the 15 taken, and the sheet shows it.
        Assert.InRange(15 - sheet.Damage, 4, 10);
        Assert.Equal(1, _db.Counters.AsNoTracking().Single(c => c.ActorId == _bram.Id).CounterValue);
    }

    [AvaloniaFact]
    public void A_spell_found_by_the_filter_and_marked_known_and_prepared_is_among_the_sheet_spells()
    {
        var sheet = Select(_aria);
        sheet.ShowSpellsCommand.Execute(null);
        var (window, spells) = Opened<SpellsWindow, SpellsViewModel>();

        // The starter spells name no class, so the class filter is turned off to reach them.
        spells.ShowOnlyClassSpells = false;
        spells.FilterText = "firebolt";
        var row = Assert.Single(spells.Rows);
        row.IsKnown = true;
        row.IsPrepared = true;
        Close(window);

        Assert.Equal("Spells", sheet.ClassPanelTitle);
        Assert.Contains(sheet.ClassEntries, e => e.Label == row.Name);
    }

    public override void Dispose()
    {
        _watch.Dispose();
        _window.Close();
        _db.Dispose();
        base.Dispose();
    }
}

using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.ViewModels;
using GameAccountant.Views;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Tests.App;

/// <summary>
/// The character sheet, the party roster and the action log, in the main window over a save
/// with two characters in the Sunday campaign.
/// </summary>
// The save lives under XDG_DATA_HOME, one for the whole process: tests that move it take turns.
[Collection("Save folder")]
public sealed class CharacterSheetTests : SaveFolderTest
{
    private readonly GameDb _db;
    private readonly Actor _aria;
    private readonly Actor _bram;
    private readonly MainWindow _window;
    private readonly MainWindowViewModel _vm;

    public CharacterSheetTests()
    {
        _db = SaveFile.Open();
        _aria = Character("Aria");
        _bram = Character("Bram");
        (_window, _vm) = Open(_db);
    }

    private Actor Character(string label)
    {
        var actor = new Actor { Id = Guid.CreateVersion7(), ActorTypeId = ActorType.PlayerCharacterId, CampaignId = Campaign.SundayId, Label = label, HpMax = 20 };
        _db.Actors.Add(actor);
        _db.GameCharacters.Add(new GameCharacter { Id = Guid.CreateVersion7(), ActorId = actor.Id, FullName = label });
        _db.SaveChanges();
        return actor;
    }

    private PlayerCharacterViewModel Select(Actor character)
    {
        _vm.SelectCharacterCommand.Execute(character);
        Dispatcher.UIThread.RunJobs();
        return Assert.IsType<PlayerCharacterViewModel>(_vm.Content);
    }

    [AvaloniaFact]
    public void Damage_and_healing_change_current_hit_points_and_a_bad_amount_changes_nothing()
    {
        Assert.Equal(_bram.Id, Select(_bram).CharacterId);
        var sheet = Select(_aria);
        Assert.Single(_window.GetVisualDescendants().OfType<PlayerCharacterView>());
        Assert.Equal(_aria.Id, _vm.ActiveCharacterId);

        sheet.HitPointChange = "5";
        sheet.TakeDamageCommand.Execute(null);
        sheet.HitPointChange = "3";
        sheet.HealCommand.Execute(null);
        Assert.Equal(18, sheet.CurrentHitPoints);

        // Typing over the amount with nothing, or with words, must not reuse the last number.
        foreach (var typed in new[] { "", "five" })
        {
            sheet.HitPointChange = typed;
            sheet.TakeDamageCommand.Execute(null);
            sheet.HealCommand.Execute(null);
        }

        Assert.Equal(18, sheet.CurrentHitPoints);
        Assert.Equal(2, _db.Actors.AsNoTracking().Single(a => a.Id == _aria.Id).Damage);

        // Initiative goes by Dexterity: a DEX of 7 shows as an initiative of -2 at once.
        sheet.Attributes.Single(a => a.Name == Ability.Dexterity).Score = 7;
        Assert.Contains(_window.GetVisualDescendants().OfType<TextBlock>(), t => t.DataContext == sheet && t.Text == "-2");
    }

    /// <summary>Hit points stop at 0: healing a character beaten past their maximum counts up from 0.</summary>
    [AvaloniaFact]
    public void Healing_after_damage_past_the_maximum_counts_up_from_zero()
    {
        var sheet = Select(_aria);
        sheet.HitPointChange = "30";
        sheet.TakeDamageCommand.Execute(null);
        sheet.HitPointChange = "5";
        sheet.HealCommand.Execute(null);

        // The 10 past the maximum is not owed first.
        Assert.Equal(5, sheet.CurrentHitPoints);
    }

    /// <summary>A caster's own save has no DC: their spell save DC is for saves they impose.</summary>
    [AvaloniaFact]
    public void A_casters_save_on_the_sheet_shows_its_total_with_no_dc()
    {
        var sheet = Select(_aria);
        sheet.SpellcastingAbility = Ability.Intelligence;
        sheet.RollSaveCommand.Execute(Ability.Dexterity);

        // The total alone, neither passing nor failing, whatever the die shows.
        Assert.Matches(@"Dexterity saving throw: \*\*-?\d+\*\*\.", sheet.ResultsText);
    }

    /// <summary>The Advantage and Disadvantage switches follow their conditions when a badge is removed
    /// or a condition added.</summary>
    [AvaloniaFact]
    public void The_advantage_switches_follow_conditions_added_and_removed()
    {
        var sheet = Select(_aria);
        sheet.AdvantageToggle!.IsActive = true;
        Assert.Single(sheet.ConditionBadges).RemoveCommand.Execute(null);
        Assert.False(sheet.AdvantageToggle!.IsActive);

        sheet.SelectedCondition = sheet.AvailableConditions.Single(c => c.Label == "Disadvantage");
        Assert.True(sheet.DisadvantageToggle!.IsActive);
    }

    [AvaloniaFact]
    public void A_roll_shows_its_result_and_reaches_the_action_log_once()
    {
        var sheet = Select(_aria);
        sheet.RollSkillCommand.Execute("Stealth");
        Assert.Contains("Stealth", sheet.ResultsText);

        _vm.OpenActionLogCommand.Execute(_vm.ActionLogMenuEntries.Single(e => e.Character == _aria));
        Dispatcher.UIThread.RunJobs();
        var log = new ActionLogViewModel(_db, Campaign.SundayId, _aria);

        Assert.Single(_db.GameEvents.Where(e => e.ActorId == _aria.Id));
        Assert.Single(log.LogMarkdown.Split('\n', StringSplitOptions.RemoveEmptyEntries));
    }

    [AvaloniaFact]
    public void The_party_screen_sets_a_character_aside_and_opens_a_sheet()
    {
        _vm.ShowPartyCommand.Execute(null);
        var party = Assert.IsType<PartyViewModel>(_vm.Content);
        Assert.True(_vm.IsPartyActive);

        party.Members.Single(m => m.Character.Id == _bram.Id).IsActive = false;

        Assert.DoesNotContain(_vm.SidebarCharacters, c => c.Id == _bram.Id);
        Assert.Contains(_vm.Characters, c => c.Id == _bram.Id);
        Assert.False(_db.Actors.AsNoTracking().Single(a => a.Id == _bram.Id).IsActive);

        party.ShowCommand.Execute(party.Members.Single(m => m.Character.Id == _bram.Id));
        Assert.Equal(_bram.Id, Assert.IsType<PlayerCharacterViewModel>(_vm.Content).CharacterId);
    }

    public override void Dispose()
    {
        _window.Close();
        _db.Dispose();
        base.Dispose();
    }
}

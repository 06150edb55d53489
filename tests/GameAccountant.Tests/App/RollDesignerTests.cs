using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Tests.Data;
using GameAccountant.ViewModels;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Tests.App;

/// <summary>
/// The roll designer over a fresh save, shown in its window the way the sidebar's Rolls button
/// shows it: a library roll built from an attack and a damage part, test-rolled, copied to a
/// character and put on that character's sheet; and a spell's roll put on the sheet as that spell.
/// </summary>
public sealed class RollDesignerTests : IDisposable
{
    private readonly TestSave _save = new();
    private readonly Window _window = new();

    /// <summary>A library longsword: +5 to hit, 1d8 + 3 slashing on a hit, dice doubled on a crit.</summary>
    private RollDesignerViewModel Longsword()
    {
        var designer = new RollDesignerViewModel(_save.Db, Campaign.SundayId);
        _window.Content = designer;
        _window.Show();

        designer.AddDefinitionCommand.Execute(null);
        designer.SelectedDefinition!.Label = "Longsword";
        designer.AddPartCommand.Execute(null);
        designer.Parts[0].Kind = RollPartKind.Attack;
        designer.Parts[0].FlatBonus = 5;
        designer.AddPartCommand.Execute(null);
        var damage = designer.Parts[1];
        damage.Expression = "1d8";
        damage.FlatBonus = 3;
        damage.DamageType = "Slashing";
        damage.AppliesWhen = Applicability.OnHit;
        damage.CritRule = CritRule.DoubleDice;
        Dispatcher.UIThread.RunJobs();
        return designer;
    }

    [AvaloniaFact]
    public void Test_roll_shows_the_attack_and_damage_and_each_forced_outcome()
    {
        var designer = Longsword();

        Assert.True(designer.IsLibrary);
        Assert.Equal("1d20cs20+5", designer.Parts[0].Preview);
        Assert.StartsWith("1d8 [New_part] + 3", designer.Parts[1].Preview);

        designer.TestRollCommand.Execute("hit");
        Dispatcher.UIThread.RunJobs();
        Assert.Contains("forced **hit**", designer.ResultsText);
        Assert.Contains("Damage: **", designer.ResultsText);
        // The result reaches the view's markdown, not only the view model.
        Assert.Contains(_window.GetVisualDescendants().OfType<global::Avalonia.Controls.Markdown>(), m => m.Text == designer.ResultsText);

        designer.TestRollCommand.Execute("crit");
        Assert.Contains("forced **critical hit**", designer.ResultsText);
        Assert.Contains("Sources: 2d8", designer.ResultsText);

        // The damage waits for a hit, so a miss rolls none.
        designer.TestRollCommand.Execute("miss");
        Assert.Contains("forced **miss**", designer.ResultsText);
        Assert.DoesNotContain("Damage:", designer.ResultsText);
        Assert.Equal("skipped — the attack missed", designer.Parts[1].ResultChip);

        // Words where dice belong: the part says so before the roll, and the roll is refused.
        designer.Parts[1].Expression = "1d8 daily";
        Assert.Contains(designer.Parts[1].Lints, l => l.StartsWith("dice: ", StringComparison.Ordinal));
        designer.TestRollCommand.Execute("hit");
        Assert.Contains("could not be made", designer.ResultsText);
    }

    [AvaloniaFact]
    public void A_copy_lists_under_the_character_and_goes_on_their_sheet()
    {
        var bree = _save.Character("Bree");
        var designer = Longsword();
        var library = designer.SelectedDefinition!.Definition.Id;

        designer.SelectedCopyTarget = designer.CopyTargets.Single(c => c.Id == bree.Id);
        designer.CopyToCharacterCommand.Execute(null);
        designer.SelectedOwner = designer.Owners.Single(o => o.Character?.Id == bree.Id);

        var copy = Assert.Single(designer.Definitions);
        Assert.Equal("Longsword", copy.Label);
        Assert.Equal([RollPartKind.Attack, RollPartKind.Damage], designer.Parts.Select(p => p.Kind));
        // A row of its own, which says where it came from.
        Assert.Equal(library, copy.Definition.SourceId);

        designer.PutOnSheetCommand.Execute(null);

        using var db = _save.Open();
        var entry = db.FavoredActions.AsNoTracking().Single(a => a.ActorId == bree.Id);
        Assert.Equal(copy.Definition.Id, entry.RollDefinitionId);
        Assert.True(entry.IsOnSheet);
        // Taken from the sheet, it rolls as Bree's.
        Assert.Contains("Bree uses **Longsword**", SheetActions.Run(db, bree.Id, entry).Narrative);
    }

    [AvaloniaFact]
    public void A_spell_roll_goes_on_the_sheet_as_the_spell_prepared_and_casts()
    {
        // The spells come with the reference content, which a save opened by the program carries.
        ReferenceContent.EnsureAll(_save.Db);
        var bree = _save.Character("Bree");
        var designer = new RollDesignerViewModel(_save.Db, Campaign.SundayId);
        _window.Content = designer;
        _window.Show();

        designer.SelectedOwner = designer.Owners.Single(o => o.Character?.Id == bree.Id);
        designer.AddDefinitionCommand.Execute(null);
        designer.SelectedDefinition!.Label = "Firebolt";
        designer.SelectedDefinition.Group = ActionGroup.Spell;
        designer.PutOnSheetCommand.Execute(null);

        using var db = _save.Open();
        var known = db.KnownSpells.AsNoTracking().Single(k => k.ActorId == bree.Id);
        Assert.Equal((true, designer.SelectedDefinition.Definition.Id), (known.Prepared, known.RollDefinitionId));
        Assert.Contains("Bree uses **Firebolt**", SheetActions.Cast(db, bree.Id, known.SpellId, null).Narrative);
    }

    public void Dispose()
    {
        _window.Close();
        _save.Dispose();
    }
}

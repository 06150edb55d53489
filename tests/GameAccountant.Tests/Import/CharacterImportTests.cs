using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using GameAccountant.Tests.Data;
using ImportPdfGameAccountant;

namespace GameAccountant.Tests.Import;

/// <summary>A filled-in sheet PDF brought into a migrated save, as the import window does it.</summary>
public class CharacterImportTests
{
  /// <summary>The sheet of the gaps list: a level 3 fighter with a longsword, a pack and a purse.</summary>
  private static Srd52CharacterSheet Sheet(string folder, string strength = "16", string gold = "15")
  {
    var path = Path.Combine(folder, $"mira-{strength}.pdf");
    File.WriteAllBytes(path, FillablePdf.Build(
      ("CharacterName", "Mira Dawnfield"), ("CLASS LEVEL", "Fighter 3"), ("AC", "16"), ("MaxHP", "28"),
      ("Speed", "30"), ("ProfBonus", "+2"), ("Init", "+2"), ("HD", "3d10"),
      ("STR", strength), ("DEX", "14"), ("CON", "14"), ("INT", "10"), ("WIS", "12"), ("CHA", "8"),
      ("StrProf", "/Yes"), ("ConProf", "P"), ("DexProf", ""), ("AthleticsProf", "P"), ("PerceptionProf", "E"),
      ("PLAYER NAME", "Sam"), ("RACE", "Human"), ("BACKGROUND", "Soldier"), ("ALIGNMENT", "Lawful Good"),
      ("Wpn Name", "Longsword"), ("Wpn1 AtkBonus", "+5"), ("Wpn1 Damage", "1d8+3 Slashing"),
      ("Eq Name0", "Potion of Healing"), ("Eq Qty0", "2"), ("Eq Name1", "Rope"), ("Eq Qty1", "1"),
      ("GP", gold), ("SP", "3")));
    return Srd52CharacterSheet.Load(path);
  }

  /// <summary>
  /// A new character gets the whole sheet, its weapon rolls through the engine, and a second import
  /// of the same sheet adds nothing; Compare then finds only the score that changed.
  /// </summary>
  [Fact]
  public void Apply_ImportsTheSheetOnceAndCompareFindsAChangedScore()
  {
    using var save = new TestSave();
    var sheet = Sheet(save.Folder);

    var result = CharacterImport.Apply(save.Db, sheet, Campaign.SundayId, null, sheet.Name);

    Assert.True(result.Created);
    using (var read = save.Open())
    {
      var character = read.GameCharacters.Single(c => c.ActorId == result.ActorId);
      Assert.Equal((ActorClass.FighterId, 3, 16, 30, 10, 0), (character.ClassId, character.Level,
        character.ArmorClass, character.Speed, character.HitDieSides, character.ProficiencyBonusOverride));
      Assert.Equal(28, HitPoints.Maximum(read.Actors.Single(a => a.Id == result.ActorId), character));
      Assert.Equal("Human", read.CharacterProfiles.Single(p => p.CharacterId == character.Id).Race);
      var stats = RollData.StatsFor(read, result.ActorId);
      Assert.Equal([16, 14, 14, 10, 12, 8], Ability.All.Select(a => StatBlock.Score(stats, a)));
      Assert.True(StatBlock.IsSaveProficient(stats, "Str") && StatBlock.IsSaveProficient(stats, "Con"));
      Assert.False(StatBlock.IsSaveProficient(stats, "Dex"));
      Assert.True(stats.IsSkillProficient("Athletics") && stats.HasSkillExpertise("Perception"));
      Assert.False(stats.HasSkillExpertise("Athletics"));

      var swing = SheetActions.Run(read, result.ActorId, read.FavoredActions.Single(a => a.ActorId == result.ActorId));
      // The sheet's +5 to hit rolls as the attack; the damage rolls only on a hit, so it is read as stored.
      Assert.Matches(@"Longsword: `1d20cs20 \[[^\]]+\] \+ 5` = \d+", swing.Detail);
      Assert.DoesNotContain("could not be rolled", swing.Narrative);
      var damage = read.RollParts.Single(p => p.Kind == "Damage" && read.RollDefinitions.Any(d => d.Id == p.RollDefinitionId && d.ActorId == result.ActorId));
      Assert.Equal(("1d8", 3, "slashing"), (damage.Expression, damage.FlatBonus, damage.DamageType));

      var potion = read.InventoryItems.Single(i => i.ActorId == result.ActorId && i.Label == "Potion of Healing");
      Assert.Equal(2, potion.Count);
      Assert.NotNull(potion.CounterId);
      Assert.Null(read.InventoryItems.Single(i => i.ActorId == result.ActorId && i.Label == "Rope").CounterId);
      Assert.Equal([("Gold", 15), ("Silver", 3)], read.BankAssets.Where(b => b.ActorId == result.ActorId)
        .Join(read.MonetaryItems, b => b.MonetaryItemId, m => m.Id, (b, m) => new { m.Label, b.Quantity })
        .AsEnumerable().Select(c => (c.Label, c.Quantity)).OrderBy(c => c.Label));
    }

    // The same sheet again: nothing new is added, bought or audited.
    var counts = Counts(save);
    var again = CharacterImport.Apply(save.Db, Sheet(save.Folder), Campaign.SundayId, result.ActorId, "Mira Dawnfield");
    Assert.False(again.Created);
    Assert.Equal(counts, Counts(save));
    Assert.DoesNotContain(again.Notes, n => n.StartsWith("Purse") || n.Contains("added to the pack"));

    var change = Assert.Single(CharacterImport.Compare(save.Db, Sheet(save.Folder, strength: "18"), result.ActorId));
    Assert.Equal(("Score:Str", "16", "18"), (change.Key, change.Current, change.Incoming));
  }

  /// <summary>Coins the sheet writes with a thousands comma are read whole: "1,200" gp is 1200, not 1.</summary>
  [Fact]
  public void Apply_ReadsCoinsWithAThousandsCommaWhole()
  {
    using var save = new TestSave();
    var sheet = Sheet(save.Folder, gold: "1,200");

    var result = CharacterImport.Apply(save.Db, sheet, Campaign.SundayId, null, sheet.Name);

    using var read = save.Open();
    Assert.Equal(1200, read.BankAssets.Single(b => b.ActorId == result.ActorId && b.MonetaryItemId == MonetaryItem.GoldId).Quantity);
  }

  /// <summary>
  /// Imported onto a character who already chose the weapon (a plan adding the ability modifier and
  /// proficiency), the sheet's +5 and 1d8+3, which already hold both, are what roll.
  /// </summary>
  [Fact]
  public void Apply_OntoAChosenWeaponRollsTheSheetsFigures()
  {
    using var save = new TestSave();
    var sheet = Sheet(save.Folder);
    var mira = save.Character("Mira Dawnfield");
    // As the choice window takes it up and saves: the library's Longsword, put in place as the
    // program opens its save, gives the weapon its plan.
    ReferenceContent.EnsureAll(save.Db);
    SheetChoices.TakeUp(save.Db, mira.Id, ActionGroup.MainWeapon, FavoredActionKind.RollPlan, "Longsword");
    save.Db.SaveChanges();
    RollPlanConversion.EnsureAll(save.Db);

    CharacterImport.Apply(save.Db, sheet, Campaign.SundayId, mira.Id, sheet.Name);

    using var read = save.Open();
    var swing = SheetActions.Run(read, mira.Id, read.FavoredActions.Single(a => a.ActorId == mira.Id && a.Label == "Longsword"));
    Assert.Matches(@"Longsword: `1d20cs20 \[[^\]]+\] \+ 5` = \d+", swing.Detail);
    // The damage rolls only on a hit, so its roll is built from the stored part.
    var damage = read.RollParts.Single(p => p.Kind == RollPartKind.Damage && read.RollDefinitions.Any(d => d.Id == p.RollDefinitionId && d.ActorId == mira.Id));
    Assert.Equal("1d8 [Base] + 3 [Base_Bonus]", RollPartPreview.BuildDamage(
      RollData.StatsFor(read, mira.Id), RollData.ProfileFor(read, mira.Id), damage, isCritical: false));
  }

  private static (int, int, int, int, int) Counts(TestSave save)
  {
    using var read = save.Open();
    return (read.RollDefinitions.Count(), read.RollParts.Count(), read.InventoryItems.Count(),
      read.Counters.Count(), read.BankTransactions.Count());
  }
}

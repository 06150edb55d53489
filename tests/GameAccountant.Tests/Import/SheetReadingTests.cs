using ImportPdfGameAccountant;

namespace GameAccountant.Tests.Import;

/// <summary>How the sheet reader takes a filled form apart, and what it refuses.</summary>
public class SheetReadingTests
{
  /// <summary>A scanned or flattened sheet has no fields; it is refused, not read as a blank character.</summary>
  [Fact]
  public void Load_RefusesAPdfWithoutAForm()
  {
    var path = Path.Combine(Path.GetTempPath(), $"flat-{Guid.NewGuid():N}.pdf");
    File.WriteAllBytes(path, FillablePdf.Build());

    var refused = Assert.Throws<InvalidDataException>(() => Srd52CharacterSheet.Load(path));

    Assert.Contains("no fillable form fields", refused.Message);
  }

  /// <summary>
  /// The shapes real exports write: odd spacing in names, a multiclass line, a ticked box, a save
  /// known only by its bonus, damage with and without dice.
  /// </summary>
  [Fact]
  public void Load_ReadsTheFieldsAsAnExportWritesThem()
  {
    var path = Path.Combine(Path.GetTempPath(), $"sheet-{Guid.NewGuid():N}.pdf");
    File.WriteAllBytes(path, FillablePdf.Build(
      (" CLASS  LEVEL ", "Fighter 3 / Wizard 2"), ("HD", "3d10"), ("Speed", "30 ft."),
      ("ProfBonus", "+3"), ("STR", "15"), ("DEX", "8"), ("DEXmod", "+0"),
      ("StrProf", "/Yes"), ("ConProf", ""), ("ST Wisdom", "+3"), ("WIS", "11"),
      ("StealthProf", "E"),
      ("Wpn Name", "Longsword"), ("Wpn1 Damage", "1d8 + 2 Slashing"),
      ("Wpn Name 2", ""), ("Wpn Name 3", "Club"), ("Wpn3 Damage", "-1 bludgeoning"),
      ("Eq Name0", "Rope"), ("Eq Name1", "Arrow"), ("Eq Qty1", "20"), ("GP", "12")));

    var sheet = Srd52CharacterSheet.Load(path);

    Assert.Equal(("Fighter", 5, 10, 30), (sheet.Class, sheet.Level, sheet.HitDieSides, sheet.Number("Speed")));
    // 15 gives +2 by the rule; DEX states its own modifier, which wins over the rule's -1.
    Assert.Equal((2, 0), (sheet.Modifier("STR"), sheet.Modifier("DEX")));
    // A ticked box and a stated save of modifier + proficiency count; an empty mark does not.
    Assert.True(sheet.IsSaveProficient("STR", "Strength"));
    Assert.True(sheet.IsSaveProficient("WIS", "Wisdom"));
    Assert.False(sheet.IsSaveProficient("CON", "Constitution"));
    Assert.True(sheet.IsSkillProficient("Stealth") && sheet.IsSkillExpert("Stealth"));
    Assert.Equal(
      [new SheetWeapon("Longsword", 0, "1d8", 2, "Slashing", ""), new SheetWeapon("Club", 0, "", -1, "bludgeoning", "")],
      sheet.Weapons());
    Assert.Equal([("Rope", 1), ("Arrow", 20)], sheet.Equipment());
    Assert.Equal([("Gold", 12)], sheet.Coins());
  }
}

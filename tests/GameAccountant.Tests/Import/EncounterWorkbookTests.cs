using ClosedXML.Excel;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Tests.Data;
using ImportXlsxGameAccountant;

namespace GameAccountant.Tests.Import;

/// <summary>
/// An encounter workbook written by the program's own template, filled in the way a game master
/// fills it, and imported into the Sunday campaign.
/// </summary>
public class EncounterWorkbookTests
{
    /// <summary>
    /// Named monsters spawn (a pinned initiative kept for every member), an extra with hit points
    /// becomes an actor, and a name the bestiary doesn't know is noted and skipped.
    /// </summary>
    [Fact]
    public void FilledTemplateImportsAsAnEncounter()
    {
        using var save = new TestSave();
        ReferenceContent.EnsureAll(save.Db);
        var path = Path.Combine(save.Folder, "ambush.xlsx");
        EncounterWorkbook.WriteTemplate(save.Db, Campaign.SundayId, path);

        using (var book = new XLWorkbook(path))
        {
            book.Worksheet("Encounter").Cell(5, 2).Value = "No";
            var monsters = book.Worksheet("Monsters");
            string[][] rows = [["Goblin", "3", "", "No"], ["Bandit", "1", "12", "Yes"], ["Snark", "1", "", "No"]];
            for (var r = 0; r < rows.Length; r++)
            {
                for (var c = 0; c < 4; c++)
                {
                    monsters.Cell(r + 2, c + 1).Value = rows[r][c];
                }
            }

            var extras = book.Worksheet("Extras");
            extras.Cell(3, 1).Value = "Ogre Chieftain";
            extras.Cell(3, 2).Value = 14.6;
            extras.Cell(3, 3).Value = 11;
            extras.Cell(3, 4).Value = 59;
            extras.Cell(3, 5).Value = "Yes";
            book.Save();
        }

        Assert.True(EncounterWorkbook.TryRead(path, out var workbook, out var error), error);
        var result = EncounterImport.Apply(save.Db, Campaign.SundayId, workbook!);

        using var db = save.Open();
        var seats = db.EncounterActors.Where(s => s.EncounterId == result.EncounterId).ToList();
        // Three goblins, one bandit, the rocks and the chieftain; the party sat this one out.
        Assert.Equal(6, seats.Count);
        var bandit = Assert.Single(seats, s => s.Label.StartsWith("Bandit"));
        Assert.Equal((12d, 12, true), (bandit.Initiative, bandit.InitiativeRoll, bandit.IsHidden));
        var chieftain = Assert.Single(seats, s => s.Label == "Ogre Chieftain");
        Assert.Equal((15d, 11), (chieftain.Initiative, chieftain.Ac));
        Assert.Equal(59, db.Actors.Single(a => a.Id == chieftain.ActorId).HpMax);
        Assert.Null(Assert.Single(seats, s => s.Label == "Falling Rocks").ActorId);
        Assert.Contains(result.Notes, n => n.Contains("\"Snark\""));
        Assert.Equal("Ambush at the Ford", db.Encounters.Single(e => e.Id == result.EncounterId).Label);
    }

    /// <summary>
    /// A name that matches the campaign's own monster exactly spawns that one, not the shared one
    /// whose name differs only in case.
    /// </summary>
    [Fact]
    public void AMonsterNamedExactlySpawnsThatOne()
    {
        using var save = new TestSave();
        ReferenceContent.EnsureAll(save.Db);
        // The shared "orc" sorts ahead of the campaign's own "Orc", so a lookup ignoring case meets it first.
        var shared = save.Db.Monsters.Single(m => m.Label == "Orc");
        shared.Label = "orc";
        save.Db.Monsters.Add(new Monster { Id = Guid.CreateVersion7(), CampaignId = Campaign.SundayId, CreatureTypeId = shared.CreatureTypeId, Label = "Orc", HpMax = 99 });
        save.Db.SaveChanges();
        var path = Path.Combine(save.Folder, "orcs.xlsx");
        EncounterWorkbook.WriteTemplate(save.Db, Campaign.SundayId, path);
        // The template's sample row asks for one of the bestiary's first monster; it becomes "Orc".
        using (var book = new XLWorkbook(path))
        {
            book.Worksheet("Monsters").Cell(2, 1).Value = "Orc";
            book.Save();
        }

        Assert.True(EncounterWorkbook.TryRead(path, out var workbook, out var error), error);
        EncounterImport.Apply(save.Db, Campaign.SundayId, workbook!);

        using var db = save.Open();
        Assert.Equal(99, db.Actors.Single(a => a.Label.StartsWith("Orc ")).HpMax);
    }

    /// <summary>A workbook with neither a Monsters nor an Extras sheet is refused with a message.</summary>
    [Fact]
    public void WorkbookWithoutItsSheetsIsRefused()
    {
        var path = Path.Combine(Directory.CreateTempSubdirectory("ga-xlsx-").FullName, "notes.xlsx");
        using (var book = new XLWorkbook())
        {
            book.Worksheets.Add("Notes").Cell(1, 1).Value = "Shopping list";
            book.SaveAs(path);
        }

        Assert.False(EncounterWorkbook.TryRead(path, out var workbook, out var error));
        Assert.Null(workbook);
        Assert.Contains("No Monsters or Extras sheet", error);
    }
}

using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using ClosedXML.Excel;
using GameAccountant.Data;
using GameAccountant.Data.Sync;
using GameAccountant.Domain;
using GameAccountant.Tests.Data;
using GameAccountant.Tests.Import;
using GameAccountant.ViewModels;
using ImportPdfGameAccountant;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Tests.App;

/// <summary>
/// The File menu's jobs past their file pickers, which the window keeps: a save exported by one
/// copy and imported by another, a character sheet PDF, an encounter workbook; and the peers list.
/// </summary>
// XDG_DATA_HOME, where SaveFile keeps the save, is one for the whole process: tests that move it
// take turns.
[Collection("Save folder")]
public sealed class FileMenuTests : SaveFolderTest
{

    /// <summary>
    /// Another copy's save, exported, previews here without changing anything; Apply merges it,
    /// and after the refresh its character is in the Characters menu.
    /// </summary>
    [AvaloniaFact]
    public async Task Exported_save_previews_then_applies_into_this_copy()
    {
        var exported = Path.Combine(Home, "other.db");
        using (var other = new TestSave())
        {
            other.Character("Brom");
            new MainWindowViewModel(other.Db, null, null).Export(exported);
        }

        using var db = SaveFile.Open();
        var vm = new MainWindowViewModel(db, null, null);
        var import = new SaveImportViewModel(SaveFile.Open) { Source = exported };

        await import.PreviewCommand.ExecuteAsync(null);

        Assert.True(import.ApplyCommand.CanExecute(null), import.Status);
        Assert.Contains(" new", import.Status);
        Assert.DoesNotContain(vm.Characters, c => c.Label == "Brom");

        import.ApplyCommand.Execute(null);
        vm.RefreshFromSyncCommand.Execute(null);

        Assert.True(import.HasApplied);
        Assert.Contains(vm.Characters, c => c.Label == "Brom");
    }

    /// <summary>A file that is no save is refused at the preview, and nothing can be applied.</summary>
    [AvaloniaFact]
    public async Task A_file_that_is_no_save_is_refused()
    {
        var page = Path.Combine(Home, "page.html");
        File.WriteAllText(page, "<html>Not a save</html>");
        var import = new SaveImportViewModel(SaveFile.Open) { Source = page };

        await import.PreviewCommand.ExecuteAsync(null);

        Assert.Contains("not a SQLite database", import.Status);
        Assert.False(import.ApplyCommand.CanExecute(null));
    }

    /// <summary>
    /// A fillable sheet creates its character in the current campaign, which the main window then
    /// lists, and the dialog's Import is spent; the same sheet again offers that character, and
    /// importing it as new under the same name is refused. A name taken only after the dialog
    /// checked it fails at the save, and leaves nothing of the import for the next one.
    /// </summary>
    [AvaloniaFact]
    public void Sheet_import_creates_the_character_once_and_the_next_one_finds_it()
    {
        using var db = SaveFile.Open();
        var vm = new MainWindowViewModel(db, null, null);
        var pdf = Path.Combine(Home, "mira.pdf");
        File.WriteAllBytes(pdf, FillablePdf.Build(("CharacterName", "Mira Dawnfield"), ("CLASS LEVEL", "Fighter 3"),
            ("AC", "16"), ("MaxHP", "28"), ("STR", "16")));

        var import = new ImportCharacterViewModel(db, Srd52CharacterSheet.Load(pdf), vm.CampaignId);
        Assert.Null(import.SelectedTarget!.CharacterId);
        import.ImportCommand.Execute(null);
        vm.ShowImported(import);

        Assert.True(import.HasImported, import.Status);
        Assert.False(import.ImportCommand.CanExecute(null));
        Assert.Contains(vm.Characters, c => c.Id == import.ImportedCharacterId && c.Label == "Mira Dawnfield");
        Assert.Equal("Mira Dawnfield", Assert.IsType<PlayerCharacterViewModel>(vm.Content).Name);

        var again = new ImportCharacterViewModel(db, Srd52CharacterSheet.Load(pdf), vm.CampaignId);
        Assert.Equal(import.ImportedCharacterId, again.SelectedTarget!.CharacterId);
        again.SelectedTarget = again.Targets[0];
        again.ImportCommand.Execute(null);
        Assert.False(again.HasImported);
        Assert.Contains("already a character", again.Status);

        // Taken by a row left to the next save, as screens leave the rows they make on first use:
        // that row is written, and nothing of the import.
        again.CharacterName = "Mira";
        db.Actors.Add(new Actor { Id = Guid.CreateVersion7(), ActorTypeId = ActorType.PlayerCharacterId, CampaignId = vm.CampaignId, Label = "Mira" });
        again.ImportCommand.Execute(null);
        Assert.Contains("nothing was written", again.Status);
        Assert.False(db.ChangeTracker.HasChanges());
        Assert.Single(db.Actors.AsNoTracking().Where(a => a.Label == "Mira"));
    }

    /// <summary>A PDF with no form is refused with the reader's reason, in the status line.</summary>
    [AvaloniaFact]
    public async Task A_sheet_without_a_form_is_refused()
    {
        using var db = SaveFile.Open();
        var vm = new MainWindowViewModel(db, null, null);
        var pdf = Path.Combine(Home, "scan.pdf");
        File.WriteAllBytes(pdf, FillablePdf.Build());

        await vm.ImportCharacterSheet(pdf);

        Assert.Contains("no fillable form fields", vm.StatusText);
    }

    /// <summary>
    /// The campaign's template imports as a new encounter, which the encounter screen shows in place
    /// of the one it had; a workbook without its sheets is refused.
    /// </summary>
    [AvaloniaFact]
    public void Template_imports_as_an_encounter_and_a_plain_workbook_is_refused()
    {
        using var db = SaveFile.Open();
        var vm = new MainWindowViewModel(db, null, null);
        var template = Path.Combine(Home, "encounter.xlsx");
        vm.WriteEncounterTemplate(template);

        vm.ShowEncounterCommand.Execute(null);
        var shown = Assert.IsType<EncounterViewModel>(vm.Content).SelectedEncounter;

        vm.ImportEncounterWorkbook(template);
        Assert.Contains("begun", vm.StatusText);
        var encounter = Assert.IsType<EncounterViewModel>(vm.Content);
        Assert.NotEqual(shown!.Id, encounter.SelectedEncounter!.Id);
        Assert.Equal(db.Encounters.Where(e => e.CampaignId == vm.CampaignId).Max(e => e.Number), encounter.SelectedEncounter.Number);
        encounter.Stop();

        var plain = Path.Combine(Home, "plain.xlsx");
        using (var book = new XLWorkbook())
        {
            book.Worksheets.Add("Sheet1");
            book.SaveAs(plain);
        }
        vm.ImportEncounterWorkbook(plain);
        Assert.Contains("No Monsters or Extras sheet", vm.StatusText);
    }

    /// <summary>
    /// A peer added by hand is listed, and the window's "Added" message outlasts the change notices
    /// the discovery sends.
    /// </summary>
    [AvaloniaFact]
    public void A_peer_added_by_hand_is_listed_and_the_added_message_stays()
    {
        // Never started, so nothing is announced: only the typed-in list is at work.
        using var discovery = new PeerDiscovery(Guid.CreateVersion7(), SyncService.DefaultPort, Home);
        var peers = new PeersViewModel(discovery, null) { NewHost = "localhost" };

        peers.AddPeerCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();

        Assert.Equal("localhost", Assert.Single(peers.Peers).Peer.Host);
        Assert.StartsWith("Added localhost.", peers.Status);
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using GameAccountant.Data;
using ImportPdfGameAccountant;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels;

/// <summary>
/// Imports a character sheet. The file's standing numbers land on a chosen
/// character, or on a new one, and what was read is shown before anything changes.
/// </summary>
public partial class ImportCharacterViewModel : ViewModelBase
{
    /// <summary>The abilities the preview shows a read-off for: code and name.</summary>
    private static readonly (string Code, string Name)[] PreviewAbilities =
    {
        ("STR", "Strength"), ("DEX", "Dexterity"), ("CON", "Constitution"),
        ("INT", "Intelligence"), ("WIS", "Wisdom"), ("CHA", "Charisma"),
    };

    private readonly GameDb _db;
    private readonly Srd52CharacterSheet _sheet;
    private readonly Guid _campaignId;

    public ImportCharacterViewModel(GameDb db, Srd52CharacterSheet sheet, Guid campaignId)
    {
        _db = db;
        _sheet = sheet;
        _campaignId = campaignId;
        FileName = Path.GetFileName(sheet.SourcePath);
        Preview = BuildPreview(sheet);

        // Deleted characters are left out, so they are never offered as import targets.
        var characters = db.Actors
            .IgnoreQueryFilters()
            .Where(c => c.DeletedUtc == null && c.CampaignId == campaignId && c.ActorTypeId == ActorType.PlayerCharacterId
                        && db.GameCharacters.Any(g => g.ActorId == c.Id))
            .OrderBy(c => c.Label)
            .ToList();
        // "Create a new character" must stay first, because Targets[0] is the fallback selection
        // when no character matches.
        Targets.Add(new ImportTarget("Create a new character", null));
        foreach (var c in characters)
        {
            Targets.Add(new ImportTarget(c.Label, c.Id));
        }

        // Pre-select a character whose name matches the sheet's, so the common
        // case (the same name, updated) is one click.
        SelectedTarget = BestMatch(characters, sheet.Name) ?? Targets[0];
    }

    /// <summary>The sheet's file name, for the window's title.</summary>
    public string FileName { get; }

    /// <summary>The preview, as Markdown text.</summary>
    public string Preview { get; }

    /// <summary>The characters that could receive the import, plus "create new".</summary>
    public ObservableCollection<ImportTarget> Targets { get; } = new();

    /// <summary>The character the import landed on, once it has run.</summary>
    public Guid? ImportedCharacterId { get; private set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ActionLabel))]
    private ImportTarget? selectedTarget;

    /// <summary>
    /// Setting CharacterName here runs CheckName again through OnCharacterNameChanged. The explicit
    /// call also covers the case where the name is unchanged but the excluded character is
    /// different.
    /// </summary>
    partial void OnSelectedTargetChanged(ImportTarget? value)
    {
        // Use the picked character's own name, or the sheet's for a new character.
        CharacterName = value?.CharacterId is null ? _sheet.Name : value.Display;
        CheckName();
    }

    [ObservableProperty] private string characterName = string.Empty;
    [ObservableProperty] private string status = string.Empty;
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(ImportCommand))]
    private bool hasImported;

    partial void OnCharacterNameChanged(string value) => CheckName();

    /// <summary>Set while the typed name collides; the import does not run until this is empty.</summary>
    [ObservableProperty] private string nameWarning = string.Empty;

    /// <summary>What the button says the import will do.</summary>
    public string ActionLabel => SelectedTarget?.CharacterId is null
        ? "This will create a new character."
        : $"This will overwrite {SelectedTarget.Display}'s standing numbers.";

    /// <summary>
    /// Warns when the typed name is somebody's already. Actor names are unique within a
    /// campaign, and the import is an edit-style act: it takes a new name for
    /// the picked character, or it creates a new one, and either way the name has to be free.
    /// Whether it is a character already, or something else in an encounter, decides
    /// what the warning says.
    /// </summary>
    private void CheckName()
    {
        // The warning is cleared first, so an emptied or newly free name drops a stale warning.
        NameWarning = string.Empty;
        var name = CharacterName.Trim();
        if (name.Length == 0)
        {
            return;
        }

        // With "create new" picked this is Guid.Empty, so no actor is excluded. With a character
        // picked, that character's own row is excluded, so keeping its current name is not a
        // collision.
        var keeping = SelectedTarget?.CharacterId ?? Guid.Empty;
        // Query filters are bypassed here, so the live-row and current-campaign conditions have to
        // be spelled out in the query itself.
        var taken = _db.Actors.IgnoreQueryFilters()
            .FirstOrDefault(a => a.DeletedUtc == null && a.CampaignId == _campaignId
                && a.Label == name && a.Id != keeping);
        if (taken is null)
        {
            return;
        }

        // The taken actor's id is looked up among characters only to choose which warning text to
        // show.
        var isCharacter = _db.GameCharacters.IgnoreQueryFilters().Any(c => c.ActorId == taken.Id);
        NameWarning = isCharacter
            ? $"{name} is already a character in this campaign. Choose them under \"Import into\" to update them, or import under a different name."
            : $"{name} is already the name of something in an encounter in this campaign. Pick a different one.";
    }

    private ImportTarget? BestMatch(List<Actor> characters, string sheetName)
    {
        if (string.IsNullOrWhiteSpace(sheetName))
        {
            return null;
        }
        // An exact match first, then a match on the first name, because sheets and
        // adventures are often typed a little differently.
        var exact = characters.FirstOrDefault(c =>
            string.Equals(c.Label, sheetName, StringComparison.OrdinalIgnoreCase));
        // For "Mira Dawnfield" this gives "Mira". A name without spaces comes back whole, which
        // the exact match has already tried.
        var firstName = sheetName.Split(' ')[0];
        var byFirstName = exact ?? characters.FirstOrDefault(c =>
            string.Equals(c.Label, firstName, StringComparison.OrdinalIgnoreCase));
        // This returns the entry from Targets rather than the Character, so it only works once
        // Targets has been filled; the constructor calls it after the loop for that reason.
        return byFirstName is null ? null : Targets.FirstOrDefault(t => t.CharacterId == byFirstName.Id);
    }

    /// <summary>The preview as Markdown: heading, ability table, numbers, saves, weapons and equipment.</summary>
    private static string BuildPreview(Srd52CharacterSheet sheet)
    {
        var sb = new System.Text.StringBuilder();
        sb.AppendLine($"### {sheet.Name}");
        // The two trailing spaces are a Markdown hard line break, which keeps this line apart from
        // the next one.
        sb.AppendLine($"{sheet.Class} {sheet.Level} · {sheet.Text("RACE")} · {sheet.Text("BACKGROUND")}  ");
        sb.AppendLine();

        sb.AppendLine("| | STR | DEX | CON | INT | WIS | CHA |");
        sb.AppendLine("|---|---|---|---|---|---|---|");
        sb.AppendLine("| Score | " + string.Join(" | ", PreviewAbilities.Select(a => sheet.Score(a.Code).ToString())) + " |");
        // "+#;-#;+0" always shows a sign: 2 becomes "+2", -1 becomes "-1" and 0 becomes "+0".
        sb.AppendLine("| Modifier | " + string.Join(" | ", PreviewAbilities.Select(a => sheet.Modifier(a.Code).ToString("+#;-#;+0"))) + " |");
        sb.AppendLine();

        sb.AppendLine($"**AC** {sheet.ArmorClass} · **Hit points** {sheet.MaxHitPoints} · " +
                      $"**Initiative** {sheet.Initiative:+#;-#;+0} · **Proficiency** {sheet.ProficiencyBonus:+#;-#;+0} · " +
                      $"**Speed** {sheet.Number("Speed")} ft · **Hit die** d{sheet.HitDieSides}  ");
        sb.AppendLine();

        var saves = string.Join(", ", PreviewAbilities
            .Where(a => sheet.IsSaveProficient(a.Code, a.Name))
            .Select(a => a.Name));
        sb.AppendLine($"**Saving throws** {(saves.Length == 0 ? "none" : saves)}  ");
        sb.AppendLine();

        sb.AppendLine("**Weapons**  ");
        foreach (var weapon in sheet.Weapons())
        {
            // Without dice, the bare bonus stands in as the whole damage figure.
            var damage = weapon.Dice.Length == 0
                ? $"{weapon.DamageBonus}"
                : $"{weapon.Dice}{weapon.DamageBonus:+#;-#;}";
            sb.AppendLine($"· {weapon.Name} — {weapon.AttackBonus:+#;-#;+0} to hit, {damage} {weapon.DamageType}  ");
        }

        sb.AppendLine();
        sb.AppendLine($"**Equipment** {sheet.Equipment().Count} rows read; the consumables among " +
                      $"them become counters.  ");
        return sb.ToString();
    }

    /// <summary>The import runs once: pressed again, it would create the character it made a second time.</summary>
    private bool CanImport() => !HasImported;

    [RelayCommand(CanExecute = nameof(CanImport))]
    private void Import()
    {
        var target = SelectedTarget;
        if (target is null)
        {
            return;
        }
        var name = CharacterName.Trim();
        if (name.Length == 0)
        {
            Status = "Give the character a name first.";
            return;
        }
        // This relies on NameWarning being current, because CheckName runs on every change to the
        // name or the target.
        if (NameWarning.Length > 0)
        {
            // The name is taken, so the dialog says so here rather than trying the write.
            Status = NameWarning;
            return;
        }

        try
        {
            // Rows other screens made on first use and left to the next save are written first, so
            // what a failure takes back below is the import's alone.
            _db.SaveChanges();
            var result = CharacterImport.Apply(_db, _sheet, _campaignId, target.CharacterId, name);
            // The id is set before HasImported, so anything reacting to HasImported can already
            // read it.
            ImportedCharacterId = result.ActorId;
            HasImported = true;
            // Each note ends with two spaces and a newline, so the notes render as separate
            // Markdown lines.
            Status = string.Join("  \n", result.Notes);
        }
        catch (Exception ex) when (ex is not OutOfMemoryException and not StackOverflowException)
        {
            // Nothing of a failed import is left for the next save either: the one context the
            // program keeps would try its rows again there, wherever that is, and fail. Reload puts
            // back what was changed; the rows it added are dropped, which Reload would leave be.
            foreach (var entry in _db.ChangeTracker.Entries().Where(e => e.State != EntityState.Unchanged).ToList())
            {
                if (entry.State == EntityState.Added)
                {
                    entry.State = EntityState.Detached;
                }
                else
                {
                    entry.Reload();
                }
            }
            // A failed import writes nothing; say why.
            Status = $"The import failed and nothing was written: {ex.Message}";
        }
    }
}

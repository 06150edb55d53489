using System.Collections.ObjectModel;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels;

/// <summary>
/// Build a roll here, once, for whoever needs it.
///
/// <para>The left is the library and nothing else: a library template is a blueprint
/// cloned onto a character, and the clone carries no link back to the original, so
/// other characters never learn when its numbers change. What each character has
/// lives on that character. This page builds.</para>
/// </summary>
public partial class RollDesignerViewModel : ViewModelBase
{
    private readonly GameDb _db;
    private readonly Guid _campaignId;

    public RollDesignerViewModel(GameDb db, Guid campaignId)
    {
        _db = db;
        _campaignId = campaignId;
        // Condition names must be loaded before owners. Choosing an owner cascades into loading
        // definitions and then parts, and each part row is built with _conditionNames.
        LoadConditionNames();
        RefreshOwners();
        SelectedOwner = Owners.FirstOrDefault();
    }

    public ObservableCollection<RollOwner> Owners { get; } = new();
    public ObservableCollection<RollDefinitionRowViewModel> Definitions { get; } = new();
    public ObservableCollection<RollPartRowViewModel> Parts { get; } = new();
    public ObservableCollection<Actor> CopyTargets { get; } = new();

    [ObservableProperty, NotifyPropertyChangedFor(nameof(IsLibrary))]
    private RollOwner? selectedOwner;

    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasDefinition))]
    private RollDefinitionRowViewModel? selectedDefinition;

    [ObservableProperty] private Actor? selectedCopyTarget;
    [ObservableProperty] private string resultsText = "Choose a roll on the left, then press Test Roll.";
    [ObservableProperty] private string summaryMarkdown = string.Empty;

    /// <summary>The plain-language line is enough for a beginner at the
    /// table; the working (which part rolled, how the cap was chosen, what fell)
    /// is for the player who wants to know, and is a setting rather than an argument.</summary>
    [ObservableProperty] private bool showRollDetails = true;

    [ObservableProperty] private string status = string.Empty;

    [ObservableProperty] private bool hasAttackPart;
    [ObservableProperty] private bool hasMakeSavePart;

    /// <summary>How many steps above the cantrip level the test roll uses.
    /// On a roll that grows with level instead, this is the level itself; the
    /// roll knows which it is. Zero is the base roll.</summary>
    [ObservableProperty] private int testSlotSteps;

    /// <summary>Whether any part in this roll actually grows with level. Drives
    /// which label the test-level control shows.</summary>
    [ObservableProperty] private bool hasSlotScaledPart;

    public bool HasDefinition => SelectedDefinition is not null;

    /// <summary>A library template belongs to nobody, so it can never use "the
    /// character"; only move actor numbers resolve for it. The designer says so,
    /// and offers the copy that writes them into a roll that can be anything.</summary>
    public bool IsLibrary => SelectedOwner?.Character is null;

    /// <summary>Whose numbers a test resolves against: the owner, or for a library
    /// template the character chosen to copy it to, and failing both a nameless
    /// level-1 character.</summary>
    private (RollerProfile Profile, IStatSource Stats, Func<string, int?>? Lookup) Roller()
    {
        if ((SelectedOwner?.Character ?? SelectedCopyTarget) is not { } actor)
        {
            return (Nobody, EmptyStats.Instance, null);
        }

        var profile = RollData.ProfileFor(_db, actor.Id);
        return (profile, RollData.StatsFor(_db, actor.Id), ActorValues.ResolverFor(_db, actor.Id, profile.Level));
    }

    /// <summary>Anyone at all, including a library item with no owner and no copy
    /// target. The same arithmetic either way; only the numbers are absent.</summary>
    private static readonly RollerProfile Nobody = new("A character", 1);

    /// <summary>Fixed: these are the sheet's own groups.</summary>
    public static IReadOnlyList<string> Groups { get; } =
        new[] { "MainWeapon", "MainOther", "Spell", "Bonus", "Free" };

    /// <summary>How far above the base roll the test roll is made.</summary>
    public static IReadOnlyList<int> UpcastStepChoices { get; } = new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 };

    /// <summary>The condition names a part's trigger may pick from.</summary>
    private List<string> _conditionNames = new();

    /// <summary>The same names, held so a part's trigger can be checked against
    /// that list without walking it for every keystroke.</summary>
    private HashSet<string> _knownConditions = new();

    /// <summary>
    /// The campaign's player characters. All query filters are switched off, so only the explicit
    /// DeletedUtc test hides removed characters.
    /// </summary>
    private List<Actor> AllCharacters() =>
        _db.Actors
            .IgnoreQueryFilters()
            .Where(c => c.DeletedUtc == null && c.CampaignId == _campaignId
                        && c.ActorTypeId == ActorType.PlayerCharacterId
                        && _db.GameCharacters.Any(g => g.ActorId == c.Id))
            .OrderBy(c => c.Label)
            .ToList();

    public void RefreshFromDatabase()
    {
        // The id is captured before the reload because LoadDefinitions clears the list and selects
        // the first row. Without this, a refresh would always jump back to the alphabetically
        // first roll.
        var definition = SelectedDefinition?.Definition.Id;
        LoadConditionNames();
        RefreshOwners();
        LoadDefinitions();
        if (definition is not null)
        {
            SelectedDefinition = Definitions.FirstOrDefault(
                d => d.Definition.Id == definition);
        }
    }

    private void LoadConditionNames()
    {
        _conditionNames = SheetActions.ConditionChoices(_db, _campaignId).Select(c => c.Label).ToList();
        _knownConditions = new HashSet<string>(_conditionNames);
    }

    private void RefreshOwners()
    {
        var previous = SelectedOwner;
        var characters = AllCharacters();
        Owners.Clear();
        Owners.Add(new RollOwner("Library (templates)", null));
        CopyTargets.Clear();
        foreach (var c in characters)
        {
            Owners.Add(new RollOwner(c.Label, c));
            // The same list as Owners, so one refresh keeps both boxes current.
            CopyTargets.Add(c);
        }

        // Owners are matched by character id, not by reference, because the list was just rebuilt
        // from new query results. The library row has a null id on both sides, so a previously
        // chosen library is found again by the same comparison. If nothing matches, for example
        // because the character was deleted, the first row (the library) is chosen.
        SelectedOwner = Owners.FirstOrDefault(o => o.Character?.Id == previous?.Character?.Id)
                        ?? Owners.FirstOrDefault();
    }

    partial void OnSelectedOwnerChanged(RollOwner? value) => LoadDefinitions();
    partial void OnSelectedDefinitionChanged(RollDefinitionRowViewModel? value) => LoadParts();
    partial void OnSelectedCopyTargetChanged(Actor? value) => RefreshDerived();
    partial void OnTestSlotStepsChanged(int value) => RefreshDerived();

    private void LoadDefinitions()
    {
        Definitions.Clear();
        Parts.Clear();
        // Setting the selection to null first makes the later assignment always count as a change.
        // That means LoadParts runs for the new first row even if it holds the same row object as
        // before.
        SelectedDefinition = null;

        var ownerId = SelectedOwner?.Character?.Id;
        // For the library, ownerId is null. EF Core turns the comparison into an IS NULL test, so
        // this picks out exactly the ownerless templates; a monster's rolls are not the library's.
        var rows = _db.RollDefinitions.Where(d => d.ActorId == ownerId && d.MonsterId == null)
            .OrderBy(d => d.Label).ToList();
        foreach (var d in rows)
        {
            Definitions.Add(new RollDefinitionRowViewModel(_db, d));
        }

        SelectedDefinition = Definitions.FirstOrDefault();
    }

    private void LoadParts()
    {
        Parts.Clear();
        var definition = SelectedDefinition;
        if (definition is null)
        {
            return;
        }

        var rows = _db.RollParts.Where(p => p.RollDefinitionId == definition.Definition.Id)
            .OrderBy(p => p.Order).ToList();
        foreach (var p in rows)
        {
            Parts.Add(new RollPartRowViewModel(
                _db, p, _conditionNames,
                onDelete: DeletePart,
                onChanged: PartChanged));
        }

        RefreshDerived();
    }

    private void PartChanged()
    {
        // Part rows save themselves before calling back, so this only reports the save and
        // rebuilds the previews and lints.
        Status = "Saved.";
        RefreshDerived();
    }

    /// <summary>What the row boxes are asking of the whole roll, and whether each
    /// part's own numbers are well formed. Lints are for the person building the
    /// roll: they say what was typed into a part will not do what its author
    /// thought, and never change what the test returns.</summary>
    private void RefreshDerived()
    {
        var (profile, stats, lookup) = Roller();
        var attackAvailable = false;
        var saveAvailable = false;
        var wrapAvailable = false;
        var makesASave = false;
        var scalesWithLevel = false;

        foreach (var row in Parts)
        {
            var part = row.Part;
            var lints = new List<string>();

            // Attack, Save and Wrap parts put something other than dice in Expression, so it is
            // never checked as a dice expression for them.
            var isArithmeticKind = part.Kind is "Attack" or "Save" or "Wrap";
            if (!isArithmeticKind
                && !string.IsNullOrWhiteSpace(part.Expression)
                && !RollExpression.TryValidate(part.Expression, out var expressionError))
            {
                lints.Add($"dice: {expressionError}");
            }

            if (part.Kind == "Damage" && part.CritRule == "Extra"
                && !string.IsNullOrWhiteSpace(part.CriticalExpression)
                && !RollExpression.TryValidate(part.CriticalExpression, out var critError))
            {
                lints.Add($"crit dice: {critError}");
            }

            // A trigger is checked against the names loaded at the last refresh. A condition added
            // elsewhere shows as unknown until RefreshFromDatabase runs.
            if (!string.IsNullOrWhiteSpace(part.TriggerConditionName)
                && !_knownConditions.Contains(part.TriggerConditionName))
            {
                lints.Add($"no condition named {part.TriggerConditionName} — this part will never roll");
            }

            if (part.Kind == "Wrap")
            {
                // A null Expression counts as empty, so a Wrap with no text also gets the missing
                // {0} warning.
                if (!(part.Expression?.Trim() ?? string.Empty).Contains("{0}", StringComparison.Ordinal))
                {
                    lints.Add("no {0} to put the roll in");
                }

                if (!wrapAvailable)
                {
                    lints.Add("nothing above it to wrap");
                }
            }

            if (!attackAvailable && part.AppliesWhen is "OnHit" or "OnCriticalHit" or "OnMiss")
            {
                lints.Add("no attack above it to decide this");
            }

            if (!saveAvailable && part.AppliesWhen is "OnFailedSave" or "OnSuccessfulSave")
            {
                lints.Add("no save above it to decide this");
            }

            // A skill carries its own modifier entirely; the two boxes are read
            // for nothing else. Saying so stops a beginner from entering the
            // bonus twice, once in the skill and once in the row.
            if (!string.IsNullOrWhiteSpace(part.Skill)
                && (part.AddAbilityModifier || part.AddProficiency))
            {
                lints.Add("the skill already carries ability and proficiency; the boxes are not read");
            }

            if (part.ScalesWith is "SlotLevel" or "CharacterLevel")
            {
                if (!string.IsNullOrWhiteSpace(part.ScaleExpression)
                    && !RollExpression.TryValidate(part.ScaleExpression, out var scaleError))
                {
                    lints.Add($"step dice: {scaleError}");
                }

                // A part that grows needs at least one of these three: step dice, a repeat count
                // or a flat bonus. With all three empty or zero, it rolls the same at every level.
                if (string.IsNullOrWhiteSpace(part.ScaleExpression)
                    && part.ScaleRepeat == 0 && part.ScaleFlatBonus == 0)
                {
                    lints.Add("grows with nothing stated to grow by");
                }
            }

            // The preview is recomputed on every change, using the current test level. It is
            // resolved against Roller, so a library template previews with the copy target's
            // numbers, or with Nobody's when no target is chosen.
            row.Preview = RollPartPreview.Resolve(stats, profile, part, false, TestSlotSteps, lookup);
            row.Lints = lints;

            // These flags are only updated after the current part's lints are built. So a part can
            // only lean on parts above it, never on itself. An OnHit Attack part, for example,
            // still gets the "no attack above it" warning.
            attackAvailable |= part.Kind == "Attack";
            saveAvailable |= part.Kind == "Save";
            // Only a Damage part that is not rolled separately gives a Wrap something to enclose.
            // Attack, Save and Separate damage parts never count.
            wrapAvailable |= part.Kind == "Damage" && part.RepeatMode != "Separate";
            makesASave |= part.Kind == "Save" && part.SaveMode == "Make";
            // Only SlotLevel counts here. A CharacterLevel part still grows, but it does not
            // switch the test control to its slot label.
            scalesWithLevel |= part.ScalesWith == "SlotLevel";
        }

        HasAttackPart = attackAvailable;
        HasMakeSavePart = makesASave;
        HasSlotScaledPart = scalesWithLevel;
    }

    // Commands.

    [RelayCommand]
    private void AddDefinition()
    {
        var definition = new RollDefinition
        {
            Id = Guid.CreateVersion7(),
            ActorId = SelectedOwner?.Character?.Id,
            Label = "New Roll",
            Description = string.Empty,
            Group = "MainWeapon",
        };

        _db.RollDefinitions.Add(definition);
        _db.SaveChanges();

        var row = new RollDefinitionRowViewModel(_db, definition);
        Definitions.Add(row);
        SelectedDefinition = row;
        Status = "Added.";
    }

    [RelayCommand]
    private void DuplicateDefinition()
    {
        var source = SelectedDefinition;
        if (source is null)
        {
            return;
        }

        // A duplicate stays with the current owner, and the list is reloaded so the copy shows up.
        // It is not selected.
        Copy(source.Definition, SelectedOwner?.Character?.Id, source.Label + " (copy)");
        LoadDefinitions();
        Status = "Duplicated.";
    }

    [RelayCommand]
    private void CopyToCharacter()
    {
        var source = SelectedDefinition;
        if (source is null)
        {
            return;
        }

        var target = SelectedCopyTarget;
        if (target is null)
        {
            Status = "Choose a character to copy it to first.";
            return;
        }

        // The copy goes to another owner's list, so the visible list is not reloaded.
        Copy(source.Definition, target.Id, source.Label);
        Status = $"Copied {source.Label} to {target.Label}.";
    }

    /// <summary>The copying itself is done by <see cref="RollDefinitionCopy"/>.</summary>
    private void Copy(RollDefinition source, Guid? ownerId, string label)
    {
        RollDefinitionCopy.CopyTo(_db, source, ownerId, label);
        _db.SaveChanges();
    }

    [RelayCommand]
    private void DeleteDefinition()
    {
        if (SelectedDefinition is not { } row)
        {
            return;
        }

        // One timestamp is shared by the definition, its parts and its sheet entries, so all of
        // them carry the same deletion time.
        var now = DateTime.UtcNow;
        // Take its parts with it, or orphaned parts haunt the table unseen.
        foreach (var part in _db.RollParts.Where(p => p.RollDefinitionId == row.Definition.Id).ToList())
        {
            part.DeletedUtc = now;
        }

        // Take it off any sheet too: a sheet still pointing at a deleted
        // definition would lose its part list.
        foreach (var action in _db.FavoredActions
                     .Where(a => a.RollDefinitionId == row.Definition.Id).ToList())
        {
            action.DeletedUtc = now;
        }

        row.Definition.DeletedUtc = now;
        _db.SaveChanges();
        Definitions.Remove(row);
        SelectedDefinition = Definitions.FirstOrDefault();
        Status = "Deleted.";
    }

    [RelayCommand]
    private void AddPart()
    {
        var definition = SelectedDefinition;
        if (definition is null)
        {
            return;
        }

        var part = new RollPart
        {
            Id = Guid.CreateVersion7(),
            RollDefinitionId = definition.Definition.Id,
            Order = Parts.Count == 0 ? 10 : Parts.Max(p => p.Part.Order) + 10,
            Kind = "Damage",
            Label = "New part",
            Expression = "1d6",
            AppliesWhen = "Always",
            RepeatMode = "Combined",
            CritRule = "None",
            SaveMode = "Impose",
            Repeat = 1,
        };

        _db.RollParts.Add(part);
        _db.SaveChanges();
        Parts.Add(new RollPartRowViewModel(_db, part, _conditionNames,
            onDelete: DeletePart, onChanged: PartChanged));
        RefreshDerived();
        Status = "Added.";
    }

    private void DeletePart(RollPartRowViewModel row)
    {
        row.Part.DeletedUtc = DateTime.UtcNow;
        _db.SaveChanges();
        Parts.Remove(row);
        RefreshDerived();
        Status = "Deleted.";
    }

    [RelayCommand]
    private void MoveUp(RollPartRowViewModel row) => Move(row, -1);

    [RelayCommand]
    private void MoveDown(RollPartRowViewModel row) => Move(row, 1);

    private void Move(RollPartRowViewModel row, int offset)
    {
        var from = Parts.IndexOf(row);
        var to = from + offset;
        // Moving the top row up or the bottom row down does nothing. So does a row that is no
        // longer in Parts.
        if (from < 0 || to < 0 || to >= Parts.Count)
        {
            return;
        }

        Parts.Move(from, to);
        // After any move, every part is renumbered 10, 20, 30 and so on, in displayed order. This
        // keeps the gaps even no matter what values were stored before.
        var order = 10;
        foreach (var p in Parts)
        {
            p.Part.Order = order;
            order += 10;
        }

        _db.SaveChanges();
        RefreshDerived();
        Status = "Reordered.";
    }

    [RelayCommand]
    private void TestRoll(string? branch)
    {
        if (SelectedDefinition is not { } definition)
        {
            ResultsText = "Choose a roll first.";
            SummaryMarkdown = string.Empty;
            return;
        }

        var (profile, stats, lookup) = Roller();
        var owner = SelectedOwner?.Character;
        HashSet<string> owned;
        // Only a real owner has conditions. A library test always runs with none, even when a copy
        // target supplies the numbers.
        if (owner is not null)
        {
            owned = SheetActions.ActiveConditions(_db, owner.Id);
        }
        else
        {
            owned = new HashSet<string>();
        }

        // Any other branch, including null, gives no scenario, so the hit, crit and save outcomes
        // are left to the roll itself. A scenario fixes just one of them and leaves the others
        // null, except that a crit is a hit too: the attack is only forced when the hit is.
        TestScenario? scenario = branch switch
        {
            "hit" => new TestScenario(true, null, null),
            "crit" => new TestScenario(true, true, null),
            "miss" => new TestScenario(false, null, null),
            "save-made" => new TestScenario(null, null, true),
            "save-failed" => new TestScenario(null, null, false),
            _ => null,
        };

        var parts = Parts.Select(p => p.Part).ToList();
        var plan = RollPlanRunner.RunPlan(profile, stats, definition.Definition, parts, owned, scenario, TestSlotSteps, lookup);
        var outcome = OutcomeFormatter.Format(plan);

        // The narrative is the result; the working (which part rolled, how
        // the cap was chosen, what fell below it) is kept and is a setting.
        ResultsText = ShowRollDetails && outcome.Detail.Length > 0
            ? outcome.Narrative + "  \n\n" + outcome.Detail
            : outcome.Narrative;
        SummaryMarkdown = outcome.Summary;

        // ToDictionary throws if two results share a part id. A row whose part produced no result
        // gets null, which clears any result it showed before.
        var byPart = plan.Parts.ToDictionary(r => r.Part.Id);
        foreach (var row in Parts)
        {
            row.ShowResult(byPart.GetValueOrDefault(row.Part.Id));
        }
    }

    [RelayCommand]
    private void PutOnSheet()
    {
        var definition = SelectedDefinition;
        if (definition is null)
        {
            return;
        }

        var owner = SelectedOwner?.Character;
        if (owner is null)
        {
            Status = "A template belongs to nobody. Copy it to a character first.";
            return;
        }

        // A spell's roll is not something its owner names separately from the
        // spell. Applying one must never clone the roll a second time under the
        // owner character — it stamps the spell the roll already travels on.
        if (definition.Group == "Spell")
        {
            PutSpellOnSheet(owner, definition);
            return;
        }

        // Filters off so a soft-deleted row that still holds this name is found
        // and taken back rather than added a second time.
        var existing = _db.FavoredActions.IgnoreQueryFilters()
            .FirstOrDefault(a => a.ActorId == owner.Id && a.Label == definition.Label);
        // Something already bears this name on this character. If it is
        // another roll, say so rather than overwrite it.
        if (existing is not null
            && existing.RollDefinitionId != definition.Definition.Id
            && existing.RollDefinitionId != null)
        {
            Status = $"{owner.Label} already has something called {definition.Label} on their sheet.";
            return;
        }

        // The slot query keeps the default filters, so soft-deleted entries do not reserve slots.
        // With slots 0, 1 and 3 the new entry gets 4. With no slots it gets 0.
        var slots = _db.FavoredActions
            .Where(a => a.ActorId == owner.Id && a.ActionGroup == definition.Group)
            .Select(a => a.Ranking).ToList();

        // Taken back, or it was off the sheet: TakeUp puts it on again; otherwise it adds it.
        var action = SheetChoices.TakeUp(_db, owner.Id, definition.Group, FavoredActionKind.RollPlan,
            definition.Label, rollDefinitionId: definition.Definition.Id,
            counterLabel: definition.Definition.CounterLabel);
        if (existing is null)
        {
            action.Ranking = slots.Count == 0 ? 0 : slots.Max() + 1;
        }

        _db.SaveChanges();
        Status = $"{definition.Label} is on {owner.Label}'s sheet.";
    }

    /// <summary>
    /// A spell's roll rides on the spell, not on the character. The character may
    /// already know the spell (possibly soft-deleted) or not yet; both are handled.
    /// </summary>
    private void PutSpellOnSheet(Actor owner, RollDefinitionRowViewModel definition)
    {
        // The spell is found by its exact name alone: a campaign's spells may be another's that it
        // draws on. Filters are off, so a soft-deleted spell still matches; its own deletion mark is
        // left as it is.
        var spell = _db.Spells.IgnoreQueryFilters().FirstOrDefault(s => s.Label == definition.Label);
        if (spell is null)
        {
            Status = $"No spell named {definition.Label} exists. A spell's roll definition must be named exactly after it.";
            return;
        }

        // Known already (possibly taken back off the sheet) or not yet: Prepare revives or adds
        // the row, and marks it prepared.
        var known = SheetChoices.Prepare(_db, owner.Id, spell.Id, true);

        // Putting a spell on the sheet also points its roll at this definition. Any roll it
        // pointed at before is replaced.
        known.RollDefinitionId = definition.Definition.Id;
        _db.SaveChanges();
        Status = $"{definition.Label} is on {owner.Label}'s sheet.";
    }
}


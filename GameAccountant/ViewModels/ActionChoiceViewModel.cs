using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GameAccountant.Data;
using GameAccountant.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels;

/// <summary>
/// The action and spell editor: for each group, the actions or spells that
/// appear on that character's sheet, in their order, and what could be added.
/// Moving a row changes the position it appears at.
/// </summary>
public partial class ActionChoiceViewModel : ViewModelBase
{
    private readonly GameDb _db;
    private readonly Actor _character;

    public ActionChoiceViewModel(GameDb db, Actor character)
    {
        _db = db;
        _character = character;
        Title = $"{character.Label} — choose actions";
        Sections = new ObservableCollection<ActionChoiceSectionViewModel>
        {
            new("Weapons", "MainWeapon", Save),
            new("Spells", "Spell", Save),
            new("Other", "MainOther", Save),
            new("Options", "Option", Save),
            new("Bonus Actions", "Bonus", Save),
            new("Free Actions", "Free", Save),
        };
        Load();
    }

    public string Title { get; }
    public ObservableCollection<ActionChoiceSectionViewModel> Sections { get; }

    [ObservableProperty] public partial string Status { get; set; } = string.Empty;

    private void Load()
    {
        foreach (var section in Sections)
        {
            section.Chosen.Clear();
            section.Available.Clear();
            if (section.Group == "Spell")
            {
                LoadSpells(section);
            }
            else
            {
                LoadActions(section);
            }

            section.Refreshed();
        }
    }

    private void LoadActions(ActionChoiceSectionViewModel section)
    {
        var onSheet = _db.FavoredActions
            .Where(a => a.ActorId == _character.Id && a.ActionGroup == section.Group)
            .OrderBy(a => a.Ranking).ThenBy(a => a.Label).ToList();
        foreach (var action in onSheet)
        {
            var row = new ActionChoiceRowViewModel(
                action.Label, DescribeKind(action.Kind), action, null, true, null);
            (action.IsOnSheet ? section.Chosen : section.Available).Add(row);
        }

        // Anything from this section's offer list the character hasn't taken
        // yet goes in Available as a template; taking it creates the action.
        var taken = onSheet.Select(a => a.Label).ToHashSet();
        // The set is seeded with the labels already on the sheet. Add returns false for those, and
        // for repeated catalogue labels, so each label is offered only once.
        foreach (var candidate in CatalogueFor(section.Group))
        {
            if (taken.Add(candidate.Label))
            {
                section.Available.Add(new ActionChoiceRowViewModel(
                    candidate.Label, candidate.Meta, null, null, true, candidate.Template));
            }
        }
    }

    /// <summary>
    /// What a group offers — the weapons the library has, the everyday main
    /// actions, or the conditions as toggles. Other groups offer nothing.
    /// </summary>
    private List<(string Label, string Meta, NewAction Template)> CatalogueFor(string group)
    {
        if (group == "MainWeapon")
        {
            // A weapon rolls the plan of its name that the character or the library keeps, when
            // there is one; otherwise Save has RollPlanConversion build the character one.
            var plans = _db.RollDefinitions
                .Where(d => d.Group == group && (d.ActorId == _character.Id || (d.ActorId == null && d.MonsterId == null)))
                .OrderBy(d => d.ActorId == null).ToList();
            // The weapons are fetched first and the tuples are built in memory, so the NewAction
            // construction never has to be translated to SQL.
            return _db.AvailableItems.Where(i => i.Category == ItemCategory.Weapon).OrderBy(w => w.Label).ToList()
                .Select(w => (w.Label, w.DamageText,
                    new NewAction("MainWeapon", FavoredActionKind.RollPlan,
                        plans.FirstOrDefault(d => d.Label == w.Label)?.Id))).ToList();
        }

        if (group == "MainOther")
        {
            return new List<(string, string, NewAction)>
            {
                ("Shove", "attack", new NewAction(group, "Utility")),
                ("Disengage", string.Empty, new NewAction(group, "Utility")),
                ("Dodge", string.Empty, new NewAction(group, "Utility")),
                ("Grapple", "attack", new NewAction(group, "Utility")),
                ("Hide", string.Empty, new NewAction(group, "Utility")),
                ("Search", string.Empty, new NewAction(group, "Utility")),
                ("Potion (12 HP)", "roll", new NewAction(group, FavoredActionKind.RollPlan, RollExpression: "2d4+2", CounterLabel: "Potions")),
            };
        }

        // Spells and the bonus and free groups have no catalogue, so only what is already stored
        // for them can be offered.
        if (group != "Option")
        {
            return new List<(string, string, NewAction)>();
        }

        return SheetActions.ConditionChoices(_db, _character.CampaignId).OrderBy(c => c.Label)
            .Select(c => (c.Label, "toggle", new NewAction("Option", "Toggle", null, c.Label))).ToList();
    }

    private void LoadSpells(ActionChoiceSectionViewModel section)
    {
        var known = _db.KnownSpells.Where(k => k.ActorId == _character.Id).ToList().ToDictionary(k => k.SpellId);
        var className = SpellsViewModel.ClassNameOf(_db, _character.Id);
        // With no class set, the section stays empty, even though known spells were already read.
        if (string.IsNullOrWhiteSpace(className))
        {
            return;
        }

        // Only cantrips and spells up to level 2 from the campaign's class list (matched as a
        // whole entry) are offered. Spells the character already knows are added even when they
        // fall outside the class list or the level limit, so they can still be shown and prepared.
        var candidates = CampaignContent.WithKnown(_db,
            CampaignContent.SpellsFor(_db, _character.CampaignId, className).Where(s => s.Level <= 2).ToList(), known.Keys);
        var prepared = new List<(Spell Spell, KnownSpell Known)>();
        var available = new List<(Spell Spell, KnownSpell Known)>();
        foreach (var spell in candidates)
        {
            known.TryGetValue(spell.Id, out var entry);
            if (entry is { Prepared: true })
            {
                prepared.Add((spell, entry));
            }
            else
            {
                available.Add((spell, entry));
            }
        }

        // Prepared spells are ordered by their saved slot. Unprepared ones keep the level, then
        // name, order of the spell list.
        foreach (var (spell, entry) in prepared.OrderBy(p => p.Known.Ranking))
        {
            section.Chosen.Add(new ActionChoiceRowViewModel(
                spell.Label, DescribeLevel(spell), null, spell, entry != null, null));
        }

        foreach (var (spell, entry) in available)
        {
            section.Available.Add(new ActionChoiceRowViewModel(
                spell.Label, DescribeLevel(spell), null, spell, entry != null, null));
        }
    }

    private static string DescribeLevel(Spell spell) => spell.Level == 0
        ? "cantrip · " + spell.School
        : $"level {spell.Level} · {spell.School}";

    private static string DescribeKind(string kind) => kind switch
    {
        "RollPlan" => "rolls",
        "Toggle" => "toggle",
        "Attack" => "attack",
        "Roll" => "roll",
        _ => string.Empty,
    };

    [RelayCommand]
    private void Add(ActionChoiceSectionViewModel? section)
    {
        // A full section refuses additions and says why. If nothing is selected, the status
        // message is left as it was.
        if (section?.SelectedAvailable is not { } row || section.IsFull)
        {
            Status = section?.IsFull == true
                ? $"{section.Title} already holds {ActionChoiceSectionViewModel.Capacity}. Remove one first."
                : Status;
            return;
        }

        Apply(row, true);
        Save();
    }

    [RelayCommand]
    private void Remove(ActionChoiceSectionViewModel? section)
    {
        if (section?.SelectedChosen is not { } row)
        {
            return;
        }

        Apply(row, false);
        Save();
    }

    /// <summary>
    /// Flips an existing action or spell between on the sheet and offered, or
    /// creates a new action row for a catalogue template that hasn't been
    /// taken yet the first time it's added.
    /// </summary>
    private void Apply(ActionChoiceRowViewModel row, bool onSheet)
    {
        if (row.Action is not null)
        {
            row.Action.IsOnSheet = onSheet;
            return;
        }

        if (row.Template is { } template)
        {
            // Removing a template row has nothing to undo, because no action exists for it yet.
            if (!onSheet)
            {
                return;
            }

            // A soft-deleted action with the same label is revived rather than duplicated. The
            // match is on label alone, not group, so a row with that label in any group is reused.
            var action = SheetChoices.TakeUp(_db, _character.Id, template.Group, template.Kind, row.Label,
                template.ConditionName, template.RollDefinitionId, template.CounterLabel);
            // The potion's dice become a plan of the character's own that restores hit points.
            if (template.RollExpression is { } expression)
            {
                RollPlanConversion.Healing(_db, action, expression);
            }

            return;
        }

        if (row.Spell is null)
        {
            return;
        }

        // Ticking a spell that was never known creates its KnownSpell record. Unticking a known
        // one keeps the record and clears Prepared, so later lists offer it as known. Preparing
        // links the spell to the library's plan of its name.
        SheetChoices.Prepare(_db, _character.Id, row.Spell.Id, onSheet);
    }

    private void Save()
    {
        // Slot numbers come from where each row sits in Chosen right now. That is how MoveUp and
        // MoveDown persist, because each of them calls back into Save.
        foreach (var section in Sections)
        {
            // Slots restart at 0 in every section and only count rows that are written back. A
            // chosen spell with no KnownSpell record takes no number, so the ones after it stay
            // contiguous, for example 0, 1, 2.
            var slot = 0;
            foreach (var row in section.Chosen)
            {
                if (row.Action is not null)
                {
                    row.Action.Ranking = slot++;
                }
                else if (row.Spell is not null)
                {
                    var known = _db.KnownSpells.IgnoreQueryFilters()
                        .FirstOrDefault(k => k.ActorId == _character.Id && k.SpellId == row.Spell.Id);
                    if (known is not null)
                    {
                        known.Ranking = slot++;
                    }
                }
            }
        }

        _db.SaveChanges();
        RollPlanConversion.EnsureAll(_db);
        // Reloading rebuilds every section from the database, so new actions and spells created in
        // Apply appear as real rows. It also makes each section's order match the Ranking
        // values just written.
        Load();
        Status = "Saved.";
    }
}

/// <summary>
/// One group's two lists: what's on the character's sheet in this group's
/// order, and what could be moved onto it.
/// </summary>
public partial class ActionChoiceSectionViewModel : ObservableObject
{
    /// <summary>
    /// How many entries a section can hold.
    /// </summary>
    public const int Capacity = 8;

    private readonly Action _onChanged;

    public ActionChoiceSectionViewModel(string title, string group, Action onChanged)
    {
        Title = title;
        Group = group;
        _onChanged = onChanged;
    }

    public string Title { get; }
    public string Group { get; }
    public ObservableCollection<ActionChoiceRowViewModel> Chosen { get; } = [];
    public ObservableCollection<ActionChoiceRowViewModel> Available { get; } = [];

    [ObservableProperty] public partial ActionChoiceRowViewModel? SelectedChosen { get; set; }

    [ObservableProperty] public partial ActionChoiceRowViewModel? SelectedAvailable { get; set; }

    /// <summary>How full it is, in plain words — "3 of 8".</summary>
    public string Count => $"{Chosen.Count} of {Capacity}";
    /// <summary>
    /// When this is true, Add rejects further rows. The limit does not stop stored data from
    /// loading more than Capacity rows into Chosen.
    /// </summary>
    public bool IsFull => Chosen.Count >= Capacity;
    /// <summary>
    /// Count and IsFull are derived from Chosen, so nothing raises their change notifications
    /// automatically. Call this after Chosen has been rebuilt.
    /// </summary>
    public void Refreshed()
    {
        OnPropertyChanged(nameof(Count));
        OnPropertyChanged(nameof(IsFull));
    }

    [RelayCommand]
    private void MoveUp()
    {
        // With no selection, or a selection that is no longer in Chosen, the index is -1 and
        // neither move happens.
        var index = SelectedChosen is null ? -1 : Chosen.IndexOf(SelectedChosen);
        if (index > 0)
        {
            Chosen.Move(index, index - 1);
            // The callback is Save, which writes the new order and reloads the lists. That reload
            // replaces the row objects, so the selection is lost.
            _onChanged();
        }
    }

    [RelayCommand]
    private void MoveDown()
    {
        var index = SelectedChosen is null ? -1 : Chosen.IndexOf(SelectedChosen);
        if (index >= 0 && index < Chosen.Count - 1)
        {
            Chosen.Move(index, index + 1);
            _onChanged();
        }
    }
}

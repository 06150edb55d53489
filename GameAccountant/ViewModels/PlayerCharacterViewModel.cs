using System.Collections;
using System.Collections.ObjectModel;
using Avalonia.Controls.ApplicationLifetimes;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GameAccountant.Views;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.ViewModels;

/// <summary>
/// A player character's sheet: hit points, conditions, counters, profile, actions and rolls.
/// </summary>
public partial class PlayerCharacterViewModel : ViewModelBase
{
    private readonly GameDb _db;
    private Actor _character;
    private GameCharacter _sheet;
    private CharacterProfile? _profile;
    private bool _isRefreshing;
    private SheetEntry? _selectedBonus;
    private SheetEntry? _selectedFree;

    [ObservableProperty] private SheetEntry? selectedMain;

    public ObservableCollection<ConditionBadgeViewModel> ConditionBadges { get; } = new();
    public ObservableCollection<CounterRowViewModel> CounterBadges { get; } = new();

    /// <summary>Counters shown on the health tab.</summary>
    public ObservableCollection<CounterRowViewModel> HealthCounters { get; } = new();

    /// <summary>Counters shown on the at-ease tab.</summary>
    public ObservableCollection<CounterRowViewModel> AtEaseCounters { get; } = new();
    public ObservableCollection<SheetEntry> ClassEntries { get; } = new();
    public ObservableCollection<SheetEntry> OtherEntries { get; } = new();
    public ObservableCollection<ActionToggleViewModel> OptionEntries { get; } = new();

    public ObservableCollection<SheetEntry> BonusEntries { get; } = new();
    public ObservableCollection<SheetEntry> FreeEntries { get; } = new();

    /// <summary>
    /// What the first row is called: Spells when the sheet holds spells,
    /// otherwise Weapon.
    /// </summary>
    [ObservableProperty] private string? classPanelTitle = "Weapon";

    /// <summary>The level a spell straight off the sheet is cast at; "Spell's level" means its own level.</summary>
    public static IReadOnlyList<string> CastSlotChoices { get; } =
        new[] { "Spell's level", "Level 2", "Level 3", "Level 4", "Level 5", "Level 6", "Level 7", "Level 8", "Level 9" };

    [ObservableProperty] private string selectedCastSlot = "Spell's level";
    [ObservableProperty] private bool hasLeveledSpell;

    /// <summary>
    /// Advantage and disadvantage as switches, taken from the options when the
    /// sheet has them, reading and writing the conditions of the same name.
    /// </summary>
    [ObservableProperty] private ActionToggleViewModel? advantageToggle;
    [ObservableProperty] private ActionToggleViewModel? disadvantageToggle;

    /// <summary>"Level 3" → 3; the sheet's own level → null.</summary>
    private int? CastAtLevel()
    {
        var text = SelectedCastSlot;
        return text is not null && text.StartsWith("Level ", StringComparison.Ordinal)
            ? int.Parse(text["Level ".Length..], System.Globalization.CultureInfo.InvariantCulture)
            : null;
    }

    public bool HasClassActions => ClassEntries.Count > 0;
    public bool HasOtherActions => OtherEntries.Count > 0;
    public bool HasOptions => OptionEntries.Count > 0;
    public bool HasBonusActions => BonusEntries.Count > 0;
    public bool HasFreeActions => FreeEntries.Count > 0;
    public bool HasSecondRow => BonusEntries.Count + FreeEntries.Count > 0;
    public bool HasAnyAction => ClassEntries.Count + OtherEntries.Count + OptionEntries.Count > 0;

    /// <summary>The campaign's attributes for this character.</summary>
    public ObservableCollection<AttributeBoxViewModel> Attributes { get; } = new();

    /// <summary>
    /// Empty until LoadFromCharacter copies the stored ability in; Save writes it back whenever it
    /// changes.
    /// </summary>
    [ObservableProperty] private string? spellcastingAbility = string.Empty;

    public ObservableCollection<string> CastingAbilities { get; } = new();

    [ObservableProperty] private string? race = string.Empty;
    [ObservableProperty] private string? background = string.Empty;
    [ObservableProperty] private string? alignment = string.Empty;
    [ObservableProperty] private string? faith = string.Empty;
    [ObservableProperty] private string? playerName = string.Empty;
    [ObservableProperty] private string? gender = string.Empty;
    [ObservableProperty] private string? age = string.Empty;
    [ObservableProperty] private string? size = string.Empty;
    [ObservableProperty] private string? height = string.Empty;
    [ObservableProperty] private string? weight = string.Empty;
    [ObservableProperty] private string? eyes = string.Empty;
    [ObservableProperty] private string? hair = string.Empty;
    [ObservableProperty] private string? skin = string.Empty;
    [ObservableProperty] private string? personalityTraits = string.Empty;
    [ObservableProperty] private string? ideals = string.Empty;
    [ObservableProperty] private string? bonds = string.Empty;
    [ObservableProperty] private string? flaws = string.Empty;
    [ObservableProperty] private string? backstory = string.Empty;
    [ObservableProperty] private string? allies = string.Empty;
    [ObservableProperty] private string? proficiencies = string.Empty;

    public ObservableCollection<SkillRowViewModel> Skills { get; } = new();

    public Guid CharacterId => _character.Id;

    [ObservableProperty] private string name = string.Empty;
    [ObservableProperty] private string _class = string.Empty;
    [ObservableProperty] private int level;
    [ObservableProperty] private int armorClass;
    [ObservableProperty] private int maxHitPoints;
    [ObservableProperty] private int damage;
    [ObservableProperty] private int tempHitPoints;
    [ObservableProperty] private int maxHitPointsAdjust;
    /// <summary>The amount typed for damage or healing; anything but a whole number changes nothing.</summary>
    [ObservableProperty] private string hitPointChange = string.Empty;
    [ObservableProperty] private string currentWeapon = string.Empty;
    [ObservableProperty] private Condition? selectedCondition;
    [ObservableProperty] private int proficiencyBonusOverride;
    [ObservableProperty] private int criticalOn;
    [ObservableProperty] private string resultsText = string.Empty;
    [ObservableProperty] private string summaryMarkdown = string.Empty;
    [ObservableProperty] private bool showRollDetails = true;

    public int CurrentHitPoints
    {
        get => GameAccountant.Engine.HitPoints.Current(_character, _sheet);
        set
        {
            // Writes arriving while the fields are loaded from the database are ignored, so a
            // reload never turns a value back into a new amount of damage.
            if (_isRefreshing) return;
            // The typed current value is stored as damage, which is what the database keeps;
            // setting Damage then saves through OnDamageChanged.
            Damage = GameAccountant.Engine.HitPoints.DamageFor(_character, value, _sheet);
        }
    }

    public int EffectiveMaxHitPoints => GameAccountant.Engine.HitPoints.Maximum(_character, _sheet);

    public string Subtitle => Level > 0 ? $"Level {Level} {Class}" : Class;

    public string ProficiencyBonusText => GameAccountant.Engine.StatBlock.Signed(GameAccountant.Engine.StatBlock.ProficiencyBonus(Profile));

    public string SpellSaveDcText => GameAccountant.Engine.StatBlock.SpellcastingAbility(Profile) is null
        ? "—"
        : GameAccountant.Engine.StatBlock.SpellSaveDc(Stats, Profile).ToString();

    public string SpellAttackText => GameAccountant.Engine.StatBlock.SpellcastingAbility(Profile) is null
        ? "—"
        : GameAccountant.Engine.StatBlock.Signed(GameAccountant.Engine.StatBlock.SpellAttackBonus(Stats, Profile));

    /// <summary>
    /// No column keeps it: initiative goes by the Dexterity modifier, as the encounter rolls it.
    /// It is worked out on every read, and NotifyDerived raises it when a score changes.
    /// </summary>
    public int InitiativeBonus => GameAccountant.Engine.StatBlock.Modifier(Stats, Ability.Dexterity);

    /// <summary>The saved stats and profile the engine works the sheet's numbers from.</summary>
    private RollerProfile Profile => RollData.ProfileFor(_db, _character.Id);
    private IStatSource Stats => RollData.StatsFor(_db, _character.Id);

    public PlayerCharacterViewModel(
        GameDb db,
        Actor character,
        ObservableCollection<Condition> availableConditions,
        ObservableCollection<object> groupedConditions)
    {
        _db = db;
        _character = character;
        _sheet = db.GameCharacters.Single(g => g.ActorId == character.Id);
        AvailableConditions = availableConditions;
        GroupedConditions = groupedConditions;
        LoadFromCharacter();
        LoadProfile();
        RefreshConditionBadges();
        RefreshCounterBadges();
        RefreshActions();
    }

    public ObservableCollection<Condition> AvailableConditions { get; }

    public ObservableCollection<object> GroupedConditions { get; }

    public bool HasCounters => CounterBadges.Count > 0;
    public bool HasHealthCounters => HealthCounters.Count > 0;
    public bool HasAtEaseCounters => AtEaseCounters.Count > 0;

    private void LoadFromCharacter()
    {
        // Every property set below fires its change handler, which would call Save and write
        // half-loaded values over the entity; the flag makes Save return early until all fields
        // are in.
        _isRefreshing = true;
        try
        {
            Name = _character.Label;
            Class = _sheet.ClassId is { } classId ? _db.ActorClasses.Where(c => c.Id == classId).Select(c => c.Label).FirstOrDefault() ?? string.Empty : string.Empty;
            Level = _sheet.Level;
            ArmorClass = _sheet.ArmorClass;
            MaxHitPoints = _character.HpMax;
            Damage = _character.Damage;
            TempHitPoints = _sheet.TempHp;
            MaxHitPointsAdjust = _sheet.HpMaxAdjust;
            Speed = _sheet.Speed;
            ProficiencyBonusOverride = _sheet.ProficiencyBonusOverride;
            CriticalOn = _sheet.CriticalOn;
            // Attributes are built before SpellcastingAbility is set, so the stored ability is
            // already in CastingAbilities when the selection lands on it.
            RefreshAttributes();
            SpellcastingAbility = _sheet.SpellcastingAbility;
            RefreshSkills();
        }
        finally
        {
            _isRefreshing = false;
        }

        // These are computed from _character rather than stored, so they need raising by hand
        // after a reload.
        OnPropertyChanged(nameof(CurrentHitPoints));
        OnPropertyChanged(nameof(EffectiveMaxHitPoints));
        OnPropertyChanged(nameof(Subtitle));
        NotifyDerived();
    }

    private void LoadProfile()
    {
        // A character may have no profile row; the fields then load empty, and one is created only
        // on the first edit.
        _profile = _db.CharacterProfiles.FirstOrDefault(p => p.CharacterId == _sheet.Id);
        _isRefreshing = true;
        try
        {
            Race = _profile?.Race ?? string.Empty;
            Background = _profile?.Background ?? string.Empty;
            Alignment = _profile?.Alignment ?? string.Empty;
            Faith = _profile?.Faith ?? string.Empty;
            PlayerName = _sheet.PlayerName;
            Gender = _profile?.Gender ?? string.Empty;
            Age = _profile?.Age ?? string.Empty;
            Size = _profile?.Size ?? string.Empty;
            Height = _profile?.Height ?? string.Empty;
            Weight = _profile?.Weight ?? string.Empty;
            Eyes = _profile?.Eyes ?? string.Empty;
            Hair = _profile?.Hair ?? string.Empty;
            Skin = _profile?.Skin ?? string.Empty;
            PersonalityTraits = _profile?.PersonalityTraits ?? string.Empty;
            Ideals = _profile?.Ideals ?? string.Empty;
            Bonds = _profile?.Bonds ?? string.Empty;
            Flaws = _profile?.Flaws ?? string.Empty;
            Backstory = _profile?.Backstory ?? string.Empty;
            Allies = _profile?.Allies ?? string.Empty;
            Proficiencies = _profile?.Proficiencies ?? string.Empty;
        }
        finally
        {
            _isRefreshing = false;
        }
    }

    private void SaveProfile()
    {
        // Also stops the empty strings written during LoadProfile from creating and saving a
        // profile row for a character that has none.
        if (_isRefreshing) return;
        // Made once and kept in _profile, so later edits update this row instead of adding
        // another.
        _profile ??= CharacterEditing.ProfileFor(_db, _sheet.Id);
        _profile.Race = Race;
        _profile.Background = Background;
        _profile.Alignment = Alignment;
        _profile.Faith = Faith;
        _sheet.PlayerName = PlayerName ?? string.Empty;
        _profile.Gender = Gender;
        _profile.Age = Age;
        _profile.Size = Size;
        _profile.Height = Height;
        _profile.Weight = Weight;
        _profile.Eyes = Eyes;
        _profile.Hair = Hair;
        _profile.Skin = Skin;
        _profile.PersonalityTraits = PersonalityTraits;
        _profile.Ideals = Ideals;
        _profile.Bonds = Bonds;
        _profile.Flaws = Flaws;
        _profile.Backstory = Backstory;
        _profile.Allies = Allies;
        _profile.Proficiencies = Proficiencies;
        _db.SaveChanges();
    }

    /// <summary>Everything shown alongside the values that changed.</summary>
    private void NotifyDerived()
    {
        // Raising a name twice only repeats the notification.
        foreach (var name in new[] { nameof(ProficiencyBonusText), nameof(SpellSaveDcText), nameof(SpellAttackText), nameof(ProficiencyBonusText), nameof(SpellSaveDcText), nameof(SpellAttackText), nameof(InitiativeBonus) })
            OnPropertyChanged(name);
        foreach (var box in Attributes) box.Reload();
        foreach (var row in Skills) row.Reload();
    }

    /// <summary>Pulls the latest saved state, for when another window has changed something.</summary>
    public void RefreshFromDatabase()
    {
        // Replaces the tracked entity with the one the query returns, so that values saved by
        // another window reach this screen.
        var fresh = _db.Actors.FirstOrDefault(c => c.Id == _character.Id);
        var freshSheet = _db.GameCharacters.FirstOrDefault(g => g.ActorId == _character.Id);
        // A character removed meanwhile leaves the screen as it was.
        if (fresh is null || freshSheet is null) return;
        // The loads below read from _character, so it has to be replaced first.
        _character = fresh;
        _sheet = freshSheet;
        LoadFromCharacter();
        LoadProfile();
        RefreshConditionBadges();
        RefreshCounterBadges();
        RefreshActions();
    }

    private void Save()
    {
        // During loads and ReadHitPointsBack the entity already holds these values, so writing and
        // saving them would only repeat them.
        if (_isRefreshing) return;

        _character.HpMax = MaxHitPoints;
        _character.Damage = Damage;
        _sheet.TempHp = TempHitPoints;
        _sheet.HpMaxAdjust = MaxHitPointsAdjust;
        _sheet.ArmorClass = ArmorClass;
        // The class is kept as a row of its own; a name that matches none leaves it as it was.
        _sheet.ClassId = _db.ActorClasses.Where(c => c.Label == Class).Select(c => (Guid?)c.Id).FirstOrDefault() ?? _sheet.ClassId;
        _sheet.Level = Level;
        _sheet.Speed = Speed;
        _sheet.ProficiencyBonusOverride = ProficiencyBonusOverride;
        _sheet.CriticalOn = CriticalOn;
        _sheet.SpellcastingAbility = SpellcastingAbility ?? string.Empty;
        // One SaveChanges per changed field; every typed change reaches the database straight
        // away.
        _db.SaveChanges();
        OnPropertyChanged(nameof(CurrentHitPoints));
        OnPropertyChanged(nameof(EffectiveMaxHitPoints));
        OnPropertyChanged(nameof(Subtitle));
        NotifyDerived();
    }

    /// <summary>
    /// The campaign's attributes, in its own order, each with this
    /// character's score; their names are the spellcasting choices.
    /// </summary>
    private void RefreshAttributes()
    {
        Attributes.Clear();
        CastingAbilities.Clear();
        // The first choice is blank, which stands for no spellcasting ability.
        CastingAbilities.Add(string.Empty);
        // A campaign that keeps no abilities yet takes all six; the rows are made on first use.
        // The attributes the campaign keeps beyond the six (Campaign → Attributes) follow them.
        var keys = AbilityEditing.SheetKeys(_db, _character.CampaignId).Select(k => k.Key)
            .Concat(_db.CampaignAbilities.Where(a => a.CampaignId == _character.CampaignId)
                .OrderBy(a => a.Ordinal).ThenBy(a => a.Label).Select(a => a.Label).AsEnumerable())
            .Distinct();
        foreach (var key in keys)
        {
            var score = CharacterEditing.AbilityRowFor(_db, _character.Id, key);
            var sheet = _db.CampaignAbilities.Find(score.AbilityId)!;
            Attributes.Add(new AttributeBoxViewModel(_db, _character, sheet, score, NotifyDerived));
            CastingAbilities.Add(sheet.Label);
        }

        // Whatever the character casts with stays choosable even when the
        // campaign has no sheet of that name.
        var stored = _sheet.SpellcastingAbility;
        if (!string.IsNullOrWhiteSpace(stored) && !CastingAbilities.Contains(stored))
            CastingAbilities.Add(stored);
    }

    /// <summary>
    /// One row per skill, with this character's entry for it.
    /// </summary>
    private void RefreshSkills()
    {
        Skills.Clear();
        foreach (var skill in Skill.All)
            Skills.Add(new SkillRowViewModel(_db, _character, CharacterEditing.SkillRowFor(_db, _character.Id, skill)));
    }

    private void RefreshActions()
    {
        // Each row shows the first eight entries of its group.
        void Fill(ObservableCollection<SheetEntry> target, IEnumerable<SheetEntry> source)
        {
            // Clearing and refilling raises collection events the Has... flags don't follow, which
            // is why they are raised by hand at the end.
            target.Clear();
            foreach (var entry in source.Take(ActionChoiceSectionViewModel.Capacity)) target.Add(entry);
        }

        var sheet = CharacterSheet.Entries(_db, _character.Id);

        // A character with spells shows them in the first row and moves the
        // weapons to the Other row; otherwise the first row holds the weapons.
        var spells = sheet.Where(e => e.Group == "Spell").ToList();
        var weapons = sheet.Where(e => e.Group == "MainWeapon").ToList();
        var hasSpells = spells.Count > 0;
        Fill(ClassEntries, hasSpells ? spells : weapons);
        ClassPanelTitle = hasSpells ? "Spells" : "Weapon";
        // With spells present, weapons come before the other main actions, and the shared limit of
        // eight can push those actions off the row.
        Fill(OtherEntries, hasSpells
            ? weapons.Concat(sheet.Where(e => e.Group == "MainOther"))
            : sheet.Where(e => e.Group == "MainOther"));
        OptionEntries.Clear();
        foreach (var entry in sheet.Where(e => e.Group == "Option").Take(ActionChoiceSectionViewModel.Capacity))
        {
            // An option switches the condition its action names, or the condition named like its
            // label when it names none.
            var condition = entry.Action?.ConditionName ?? entry.Label;
            OptionEntries.Add(new ActionToggleViewModel(entry.Label, condition, IsConditionActive(condition), SetConditionState));
        }

        // When no option on the sheet covers Advantage or Disadvantage, a stand-alone switch is
        // built so the roll buttons can still use it.
        AdvantageToggle = OptionEntries.FirstOrDefault(o => o.ConditionName == "Advantage")
                          ?? new ActionToggleViewModel("Advantage", "Advantage", IsConditionActive("Advantage"), SetConditionState);
        DisadvantageToggle = OptionEntries.FirstOrDefault(o => o.ConditionName == "Disadvantage")
                             ?? new ActionToggleViewModel("Disadvantage", "Disadvantage", IsConditionActive("Disadvantage"), SetConditionState);
        Fill(BonusEntries, sheet.Where(e => e.Group == "Bonus"));
        Fill(FreeEntries, sheet.Where(e => e.Group == "Free"));

        // Casting above your level is only worth offering when something on
        // this sheet is leveled.
        HasLeveledSpell = sheet.Any(e => e.Kind == "Spell" && e.Spell?.Level > 0);

        OnPropertyChanged(nameof(HasClassActions));
        OnPropertyChanged(nameof(HasOtherActions));
        OnPropertyChanged(nameof(HasOptions));
        OnPropertyChanged(nameof(HasBonusActions));
        OnPropertyChanged(nameof(HasFreeActions));
        OnPropertyChanged(nameof(HasSecondRow));
        OnPropertyChanged(nameof(HasAnyAction));
        // Runs last, because it looks entries up in the rows just filled.
        SelectDefaultMain();
    }

    /// <summary>
    /// Keeps the chosen main action while it is still on the sheet; otherwise
    /// takes the character's current weapon, or the first entry.
    /// </summary>
    private void SelectDefaultMain()
    {
        // Entries are looked up by label again because the rows were rebuilt; the old selection is
        // swapped for the matching new entry.
        if (SelectedMain is { } picked && LookUp(picked.Label) is { } again)
        {
            SelectedMain = again;
            return;
        }

        // An empty current weapon gives null here, and the first spell or weapon, then the first
        // other action, is used instead.
        var fromCharacter = LookUp(CurrentWeapon);
        SelectedMain = fromCharacter ?? (ClassEntries.Count > 0 ? ClassEntries[0] : (OtherEntries.Count > 0 ? OtherEntries[0] : null));
        if (SelectedMain is { } chosen) CurrentWeapon = chosen.Label;
    }

    /// <summary>The first-row or Other-row entry with this label, ignoring case.</summary>
    private SheetEntry? LookUp(string label)
    {
        if (string.IsNullOrWhiteSpace(label)) return null;
        return ClassEntries.Concat(OtherEntries)
            .Cast<SheetEntry?>()
            .FirstOrDefault(e => string.Equals(e!.Value.Label, label, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Makes the chosen entry the main action and the character's current weapon while the sheet
    /// is open (no column keeps it).
    /// </summary>
    [RelayCommand]
    private void SelectAction(SheetEntry entry)
    {
        SelectedMain = entry;
        CurrentWeapon = entry.Label;
    }

    [RelayCommand]
    private void SelectBonus(SheetEntry entry) => _selectedBonus = entry;

    [RelayCommand]
    private void ClearResults()
    {
        ResultsText = string.Empty;
        SummaryMarkdown = string.Empty;
    }

    [RelayCommand]
    private void SelectFree(SheetEntry entry) => _selectedFree = entry;

    [RelayCommand]
    private void MainAction() => Invoke(SelectedMain, "main action");

    [RelayCommand]
    private void BonusAction() => Invoke(_selectedBonus, "bonus action");

    [RelayCommand]
    private void FreeAction() => Invoke(_selectedFree, "free action");

    private void Invoke(SheetEntry? entry, string what)
    {
        if (entry is not { } chosen)
        {
            // Nothing is rolled or logged until an entry is chosen.
            ResultsText = $"Choose a {what} first.";
            SummaryMarkdown = string.Empty;
            return;
        }

        // Conditions are read at the moment of the roll, so switches flipped in another window
        // count too. A spell is cast at the chosen slot; anything else runs as its entry says.
        Report(chosen.Spell is { } spell
            ? SheetActions.Cast(_db, _character.Id, spell.Id, CastAtLevel())
            : SheetActions.Run(_db, _character.Id, chosen.Action!));
    }

    /// <summary>
    /// Rolls a skill check, with the same advantage and disadvantage the
    /// attacks take.
    /// </summary>
    [RelayCommand]
    private void RollSkill(string skillName)
    {
        if (string.IsNullOrWhiteSpace(skillName)) return;
        Report(SheetActions.RollSkill(_db, _character.Id, skillName));
    }

    /// <summary>An ability check on the given sheet – a bare d20 with that sheet's modifier added.</summary>
    [RelayCommand]
    private void RollAbilityCheck(string ability)
    {
        if (string.IsNullOrWhiteSpace(ability)) return;
        Report(SheetActions.RollAbilityCheck(_db, _character.Id, ability));
    }

    /// <summary>A saving throw on the given ability.</summary>
    [RelayCommand]
    private void RollSave(string ability)
    {
        if (string.IsNullOrWhiteSpace(ability)) return;
        Report(SheetActions.RollSave(_db, _character.Id, ability));
    }

    private void Report(ActionOutcome outcome)
    {
        // Only the view shows the detail; SheetActions has already put the narrative and summary
        // in the game log.
        ResultsText = ShowRollDetails && outcome.Detail.Length > 0
            ? outcome.Narrative + "  \n\n" + outcome.Detail
            : outcome.Narrative;
        SummaryMarkdown = outcome.Summary;
        // A roll can spend or gain counters and restore hit points, so the badges are rebuilt
        // and the hit points read back after each one.
        RefreshCounterBadges();
        ReadHitPointsBack();
    }

    private bool IsConditionActive(string conditionName)
    {
        var conditionId = _db.Conditions.FirstOrDefault(c => c.Label == conditionName)?.Id;
        return conditionId is not null && _db.ActorConditions.Any(ac => ac.ActorId == _character.Id && ac.ConditionId == conditionId);
    }

    private void SetConditionState(string conditionName, bool active)
    {
        if (_isRefreshing) return;
        var condition = _db.Conditions.FirstOrDefault(c => c.Label == conditionName);
        if (condition is null) return;
        // Filters are ignored so a condition removed earlier is found and revived instead of
        // gaining a second row for the same actor and condition.
        var existing = _db.ActorConditions.IgnoreQueryFilters()
            .FirstOrDefault(ac => ac.ActorId == _character.Id && ac.ConditionId == condition.Id);
        if (active)
        {
            if (existing is null)
                _db.ActorConditions.Add(new ActorCondition { Id = Guid.CreateVersion7(), ActorId = _character.Id, ConditionId = condition.Id });
            else
                existing.DeletedUtc = null;
        }
        else if (existing is not null)
        {
            // Turning a condition off marks its row deleted rather than removing it, so it can be
            // revived later.
            existing.DeletedUtc = DateTime.UtcNow;
        }

        _db.SaveChanges();
        RefreshConditionBadges();
    }

    private void RefreshConditionBadges()
    {
        ConditionBadges.Clear();
        foreach (var pair in _db.ActorConditions
                     .Where(ac => ac.ActorId == _character.Id)
                     .Join(_db.Conditions,
                         ac => ac.ConditionId,
                         condition => condition.Id,
                         (ac, condition) => new { ac, condition })
                     .OrderBy(x => x.condition.Label)
                     .ToList())
        {
            // Copied into a local so each badge's remove action acts on its own row.
            var actorCondition = pair.ac;
            ConditionBadges.Add(new ConditionBadgeViewModel(
                pair.condition.Label,
                pair.condition.Description,
                () => RemoveCondition(actorCondition)));
        }
    }

    /// <summary>Lets another window ask for a refresh once it has spent or gained something.</summary>
    internal void SyncCounterBadges() => RefreshCounterBadges();

    /// <summary>
    /// Sorts the character's counters onto the health tab, the at-ease tab and
    /// the badges; a counter marked All shows everywhere, and each opens the
    /// window for its category.
    /// </summary>
    private void RefreshCounterBadges()
    {
        CounterBadges.Clear();
        HealthCounters.Clear();
        AtEaseCounters.Clear();
        var counters = _db.Counters
            .Where(c => c.ActorId == _character.Id)
            .OrderBy(c => c.Label)
            .ToList();
        foreach (var counter in counters)
        {
            // Counters with no tab set are sorted by their label; an explicit DisplayTab wins over
            // that.
            var category = counter.DisplayTab.Length == 0 ? InventoryCounters.Classify(counter.Label) : counter.DisplayTab;
            // The closure captures this counter's own category, so each row opens the window for
            // its kind.
            var row = new CounterRowViewModel(_db, counter, _ => { }, null, LogCounterChange, () => ShowCounters(category));
            var inAll = category == "All";
            if (inAll || category == "Health") HealthCounters.Add(row);
            if (inAll || category == "AtEase") AtEaseCounters.Add(row);
            // Every category other than Health and AtEase goes to the badges; All goes to all
            // three.
            if (inAll || (category != "Health" && category != "AtEase")) CounterBadges.Add(row);
        }
        OnPropertyChanged(nameof(HasCounters));
        OnPropertyChanged(nameof(HasHealthCounters));
        OnPropertyChanged(nameof(HasAtEaseCounters));
    }

    /// <summary>A change recorded in the action log, exactly as a roll is.</summary>
    /// <remarks>
    /// A spend that found none left logs that instead, with the tally unchanged.
    /// </remarks>
    private void LogCounterChange(CounterRowViewModel row, CounterChange change)
    {
        var narrative = change switch
        {
            CounterChange.Gained => $"{_character.Label} gains one **{row.Label}**, and now has {row.Count}.",
            CounterChange.Spent => $"{_character.Label} spends one **{row.Label}**, leaving {row.Count}.",
            _ => _character.Label + " has no **" + row.Label + "** left to spend, so the tally stays as it is.",
        };
        GameLog.Append(_db, _character.Id, new ActionOutcome(narrative, "**" + row.DisplayText + "**", string.Empty, row.Label));
    }

    private void AddCondition(Condition condition)
    {
        // Looked up past the filter, same as SetConditionState, so choosing a removed condition
        // again revives its row.
        var existing = _db.ActorConditions.IgnoreQueryFilters()
            .FirstOrDefault(ac => ac.ActorId == _character.Id && ac.ConditionId == condition.Id);
        if (existing is null)
        {
            _db.ActorConditions.Add(new ActorCondition
            {
                Id = Guid.CreateVersion7(),
                ActorId = _character.Id,
                ConditionId = condition.Id
            });
        }
        else
        {
            existing.DeletedUtc = null;
        }

        _db.SaveChanges();
        RefreshConditionBadges();
        // The switches are built with the actions, so they are rebuilt to show the change.
        RefreshActions();
    }

    private void RemoveCondition(ActorCondition actorCondition)
    {
        actorCondition.DeletedUtc = DateTime.UtcNow;
        _db.SaveChanges();
        RefreshConditionBadges();
        RefreshActions();
    }

    [RelayCommand]
    private void ChooseActions()
    {
        // Close the choice window already open, hand the new one this
        // character, and refresh this screen once it closes.
        if (Avalonia.Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime lifetime)
            lifetime.Windows.OfType<ActionChoiceWindow>().FirstOrDefault()?.Close();

        var choice = new ActionChoiceWindow
        {
            DataContext = new ActionChoiceViewModel(_db, _character)
        };
        // Choices made in that window change the sheet, so the whole screen reloads when it
        // closes.
        choice.Closed += (_, _) => RefreshFromDatabase();
        if (Avalonia.Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime main && main.MainWindow is not null)
            choice.Show(main.MainWindow);
        else
            choice.Show();
    }

    /// <summary>Opens the window that holds counters of this kind for this character.</summary>
    [RelayCommand]
    private void ShowCounters(string category)
    {
        // Every counters window open is closed, not only the first.
        if (Avalonia.Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime lifetime)
            foreach (var open in lifetime.Windows.OfType<CountersWindow>().ToList())
                open.Close();

        // A missing category opens the Combat window.
        var window = new CountersWindow { DataContext = new CountersViewModel(_db, _character, category ?? "Combat") };
        window.Closed += (_, _) => RefreshCounterBadges();
        if (Avalonia.Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime main && main.MainWindow is not null)
            window.Show(main.MainWindow);
        else
            window.Show();
    }

    [RelayCommand]
    private void ShowSpells()
    {
        if (Avalonia.Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime lifetime)
            lifetime.Windows.OfType<SpellsWindow>().FirstOrDefault()?.Close();

        var spells = new SpellsWindow
        {
            DataContext = new SpellsViewModel(_db, _character)
        };
        spells.Closed += (_, _) => RefreshFromDatabase();
        if (Avalonia.Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime main && main.MainWindow is not null)
            spells.Show(main.MainWindow);
        else
            spells.Show();
    }

    [RelayCommand]
    private void TakeDamage()
    {
        if (!int.TryParse(HitPointChange, out var amount)) return;
        // HitPoints changes the entity first; the fields are then read back from it.
        GameAccountant.Engine.HitPoints.Take(_character, amount, _sheet);
        ReadHitPointsBack();
    }

    [RelayCommand]
    private void Heal()
    {
        if (!int.TryParse(HitPointChange, out var amount)) return;
        GameAccountant.Engine.HitPoints.Heal(_character, amount);
        ReadHitPointsBack();
    }

    /// <summary>
    /// Buttons and typing share one field, so a change made by the buttons has
    /// to land in the fields as well as the database.
    /// </summary>
    private void ReadHitPointsBack()
    {
        // Loading Damage and TempHitPoints behind the flag keeps their change handlers from saving
        // twice; one Save follows.
        _isRefreshing = true;
        try
        {
            Damage = _character.Damage;
            TempHitPoints = _sheet.TempHp;
        }
        finally
        {
            _isRefreshing = false;
        }
        Save();
    }


    partial void OnClassChanged(string value) => Save();
    partial void OnLevelChanged(int value) => Save();
    partial void OnArmorClassChanged(int value) => Save();
    partial void OnMaxHitPointsChanged(int value) => Save();
    partial void OnDamageChanged(int value) => Save();
    partial void OnTempHitPointsChanged(int value) => Save();
    partial void OnMaxHitPointsAdjustChanged(int value) => Save();
    partial void OnSelectedConditionChanged(Condition? value)
    {
        // Choosing a condition adds it and then clears the choice, so the same one can be picked
        // again; the reset itself is ignored by the null check. It is posted, because a picker
        // that is still handing in its choice would not take the clearing back.
        if (_isRefreshing || value is null) return;
        AddCondition(value);
        Avalonia.Threading.Dispatcher.UIThread.Post(() => SelectedCondition = null);
    }
    partial void OnProficiencyBonusOverrideChanged(int value) => Save();
    partial void OnCriticalOnChanged(int value) => Save();

    partial void OnSpellcastingAbilityChanged(string? value) => Save();

    partial void OnRaceChanged(string? value) => SaveProfile();
    partial void OnBackgroundChanged(string? value) => SaveProfile();
    partial void OnAlignmentChanged(string? value) => SaveProfile();
    partial void OnFaithChanged(string? value) => SaveProfile();
    partial void OnPlayerNameChanged(string? value) => SaveProfile();
    partial void OnGenderChanged(string? value) => SaveProfile();
    partial void OnAgeChanged(string? value) => SaveProfile();
    partial void OnSizeChanged(string? value) => SaveProfile();
    partial void OnHeightChanged(string? value) => SaveProfile();
    partial void OnWeightChanged(string? value) => SaveProfile();
    partial void OnEyesChanged(string? value) => SaveProfile();
    partial void OnHairChanged(string? value) => SaveProfile();
    partial void OnSkinChanged(string? value) => SaveProfile();
    partial void OnPersonalityTraitsChanged(string? value) => SaveProfile();
    partial void OnIdealsChanged(string? value) => SaveProfile();
    partial void OnBondsChanged(string? value) => SaveProfile();
    partial void OnFlawsChanged(string? value) => SaveProfile();
    partial void OnBackstoryChanged(string? value) => SaveProfile();
    partial void OnAlliesChanged(string? value) => SaveProfile();
    partial void OnProficienciesChanged(string? value) => SaveProfile();
    partial void OnSpeedChanged(int value) => Save();

    /// <summary>
    /// True when both bound values are the same non-null entry; marks the chosen action.
    /// </summary>
    public static readonly Avalonia.Data.Converters.IMultiValueConverter IsChosenAction =
        new Avalonia.Data.Converters.FuncMultiValueConverter<object?, bool>(values =>
        {
            var all = values.ToArray();
            // Anything other than exactly two values, or a null first value, counts as not chosen.
            return all.Length == 2 && all[0] is not null && Equals(all[0], all[1]);
        });

    /// <summary>
    /// Declared here like the other fields; it is loaded and saved with them and OnSpeedChanged
    /// saves it.
    /// </summary>
    [ObservableProperty] private int speed;
}

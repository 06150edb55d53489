using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GameAccountant.Data;
using GameAccountant.Domain;
using GameAccountant.Engine;
using GameAccountant.ViewModels.PartEditors;

namespace GameAccountant.ViewModels;

/// <summary>One line of an action's roll: the row on screen for one row in the database. Every
/// change is stored as soon as it is made. The per-kind fields are a part's own editor, so
/// switching the kind is switching the editor behind the row.</summary>
public partial class RollPartRowViewModel : ObservableObject
{
    private readonly GameDb _db;
    private readonly Action<RollPartRowViewModel> _delete;
    private readonly Action _changed;

    private bool _initializing;

    public RollPartRowViewModel(GameDb db, RollPart part,
        IReadOnlyList<string> conditionNames, Action<RollPartRowViewModel> onDelete,
        Action onChanged)
    {
        _db = db;
        _delete = onDelete;
        _changed = onChanged;
        Part = part;

        // An empty entry for none comes before the conditions.
        ConditionChoices = WithCurrent(new[] { "" }.Concat(conditionNames).ToList(), part.TriggerConditionName);
        // Each of these lists is new, so WithCurrent can add to it without touching
        // DamageTypes.All or the names that were passed in.
        DamageTypeChoices = WithCurrent(new[] { "" }.Concat(DamageTypes.All).ToList(), part.DamageType);

        // While this flag is set, Save returns at once, so loading the part's own values through
        // the setters neither writes them back nor calls the change callback. It is cleared in
        // finally, so an exception during loading cannot leave the row unable to save.
        _initializing = true;
        try
        {
            Kind = part.Kind;
            Label = part.Label;
            Expression = part.Expression;
            Ability = part.Ability ?? string.Empty;
            Skill = part.Skill ?? string.Empty;
            AddAbilityModifier = part.AddAbilityModifier;
            AddProficiency = part.AddProficiency;
            FlatBonus = part.FlatBonus;
            TriggerConditionName = part.TriggerConditionName ?? string.Empty;
            AppliesWhen = part.AppliesWhen;
            UsesSpellAttack = part.UsesSpellAttack;
            UsesSpellcastingAbilityModifier = part.UsesSpellcastingAbilityModifier;
            Repeat = part.Repeat;
            RepeatMode = part.RepeatMode;
            CritRule = part.CritRule;
            CriticalExpression = part.CriticalExpression ?? string.Empty;
            DamageType = part.DamageType ?? string.Empty;
            ScalesWith = part.ScalesWith;
            ScaleExpression = part.ScaleExpression ?? string.Empty;
            ScaleRepeat = part.ScaleRepeat;
            ScaleFlatBonus = part.ScaleFlatBonus;
            SaveMode = part.SaveMode;
            // "Dex" stands in for a part with no save ability. OnSaveAbilityChanged uses the same
            // default, so a blank entry falls back to it.
            SaveAbility = part.SaveAbility ?? "Dex";
            SaveDc = part.SaveDc;
            HalfOnSave = part.HalfOnSave;
        }
        finally
        {
            _initializing = false;
        }

        // After the assignments, so the editor opens on what the part already holds.
        Editor = CreateEditor();
    }

    public RollPart Part { get; }

    /// <summary>The conditions to choose from, with an empty entry for none, plus the part's own
    /// condition if it is no longer listed — a saved choice is still the one it was saved as.</summary>
    public IReadOnlyList<string> ConditionChoices { get; }

    /// <summary>The damage types, plus the part's own name if it is one no longer listed — a
    /// saved choice is still the one it was saved as.</summary>
    public IReadOnlyList<string> DamageTypeChoices { get; }

    private static IReadOnlyList<string> WithCurrent(List<string> choices, string? current)
    {
        // The current value is added only when it is not blank and not already listed. This keeps
        // a value that is no longer on the list selectable, and it never adds a second empty
        // entry.
        if (!string.IsNullOrWhiteSpace(current) && !choices.Contains(current))
            choices.Add(current);
        return choices;
    }

    public static IReadOnlyList<string> Kinds { get; } =
        new[] { RollPartKind.Attack, RollPartKind.Damage, RollPartKind.Wrap,
            RollPartKind.Save, RollPartKind.Effect };
    /// <summary>
    /// Ability and skill can be left unset, so each starts with an empty entry. SaveAbilities has
    /// no empty entry, because a save always names an ability.
    /// </summary>
    public static IReadOnlyList<string> Abilities { get; } = new[] { "" }.Concat(GameAccountant.Domain.Ability.All).ToArray();
    public static IReadOnlyList<string> SaveAbilities { get; } = GameAccountant.Domain.Ability.All;
    public static IReadOnlyList<string> Skills { get; } = new[] { "" }.Concat(GameAccountant.Domain.Skill.All).ToArray();
    public static IReadOnlyList<string> AppliesWhenChoices { get; } =
        new[] { "Always", "OnHit", "OnCriticalHit", "OnMiss", "OnFailedSave", "OnSuccessfulSave" };
    public static IReadOnlyList<string> RepeatModes { get; } = new[] { "Combined", "Separate" };
    public static IReadOnlyList<string> CritRules { get; } = new[] { "None", "DoubleDice", "Extra" };
    public static IReadOnlyList<string> SaveModes { get; } = new[] { "Impose", "Make" };
    public static IReadOnlyList<string> ScalingRules { get; } = new[] { "None", "SlotLevel", "CharacterLevel" };

    [ObservableProperty]
    private string _kind = RollPartKind.Damage;

    [ObservableProperty]
    private string _label = string.Empty;

    [ObservableProperty]
    private string _expression = string.Empty;

    [ObservableProperty]
    private string _ability = string.Empty;

    [ObservableProperty]
    private bool _addAbilityModifier;

    [ObservableProperty]
    private bool _addProficiency;

    [ObservableProperty]
    private string _skill = string.Empty;

    [ObservableProperty]
    private int _flatBonus;

    [ObservableProperty]
    private string _triggerConditionName = string.Empty;

    [ObservableProperty]
    private string _appliesWhen = Applicability.Always;

    [ObservableProperty]
    private bool _usesSpellAttack;

    [ObservableProperty]
    private bool _usesSpellcastingAbilityModifier;

    [ObservableProperty]
    private int _repeat = 1;

    [ObservableProperty]
    private string _repeatMode = Domain.RepeatMode.Combined;

    /// <summary>How a critical hit is handled: not at all, with every die of its expression
    /// doubled (<see cref="Domain.CritRule.DoubleDice"/>), or by rolling a second
    /// expression too (<see cref="Domain.CritRule.Extra"/>).</summary>
    [NotifyPropertyChangedFor(nameof(HasCriticalExpression))]
    [ObservableProperty]
    private string _critRule = Domain.CritRule.None;

    /// <summary>The expression a <see cref="Domain.CritRule.Extra"/> hit is rolled and
    /// added with. Ignored unless <see cref="CritRule"/> says <c>Extra</c>.</summary>
    [ObservableProperty]
    private string _criticalExpression = string.Empty;

    /// <summary>The named kind of damage this part deals. Empty is none.</summary>
    [ObservableProperty]
    private string _damageType = string.Empty;

    [ObservableProperty]
    private string _scalesWith = ScalingRule.None;

    [ObservableProperty]
    private string _scaleExpression = string.Empty;

    [ObservableProperty]
    private int _scaleRepeat;

    [ObservableProperty]
    private int _scaleFlatBonus;

    /// <summary>Whether the part imposes a save with its own DC
    /// (<see cref="Domain.SaveMode.Impose"/>) or makes one
    /// (<see cref="Domain.SaveMode.Make"/>).</summary>
    [NotifyPropertyChangedFor(nameof(IsImposedSave))]
    [ObservableProperty]
    private string _saveMode = Domain.SaveMode.Impose;

    /// <summary>The ability the save is measured on.</summary>
    [ObservableProperty]
    private string _saveAbility = "Dex";

    /// <summary>The save threshold. Zero is none.</summary>
    [ObservableProperty]
    private int _saveDc;

    /// <summary>Whether a successful save still takes half.</summary>
    [ObservableProperty]
    private bool _halfOnSave = true;

    /// <summary>The editor for this part's kind. Rebuilt whenever the kind changes.</summary>
    [ObservableProperty]
    private PartEditorViewModel? _editor;

    public bool HasPreview => Preview.Length > 0;

    /// <summary>A preview of the part, shown when not empty.</summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasPreview))]
    private string _preview = string.Empty;

    public bool HasLints => Lints.Count > 0;

    /// <summary>What the part's own inputs do not quite amount to. Empty when they check
    /// out.</summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasLints))]
    private IReadOnlyList<string> _lints = Array.Empty<string>();

    public bool HasResultChip => ResultChip.Length > 0;

    /// <summary>The rolled part's verdict, laid out by the part's kind. Empty when there is no
    /// result to show.</summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasResultChip))]
    private string _resultChip = string.Empty;

    /// <summary>True when the part was skipped rather than rolled.</summary>
    [ObservableProperty]
    private bool _resultIsSkip;

    /// <summary>Whether the add-on is a critical expression — only then is <see cref="CriticalExpression"/>
    /// read at all.</summary>
    public bool HasCriticalExpression => CritRule == Domain.CritRule.Extra;

    /// <summary>Whether the part's saves are against a save threshold it sets — only then
    /// is <see cref="SaveDc"/> read at all.</summary>
    public bool IsImposedSave => SaveMode == Domain.SaveMode.Impose;

    /// <summary>A fixed set of choices can never be blank, so a blank one is put back to the
    /// stored choice rather than stored.</summary>
    private void Choice(string value, string fallback, Action<string> restore,
        Action<RollPart> apply)
    {
        // Putting the fallback back assigns the property again. Because that value is not blank,
        // the handler runs a second time and saves the stored choice, which leaves the entity
        // unchanged.
        if (string.IsNullOrWhiteSpace(value))
            restore(fallback);
        else
            Save(apply);
    }

    /// <summary>
    /// Optional text fields are stored as null when blank and trimmed otherwise. For example, "
    /// Fire " is stored as "Fire", and "  " is stored as null.
    /// </summary>
    private static string? Blank(string value) =>
        string.IsNullOrWhiteSpace(value) ? null : value.Trim();

    private void Save(Action<RollPart> apply)
    {
        // While the constructor loads the part, every change handler ends here, so nothing is
        // applied, saved or reported.
        if (_initializing)
            return;
        // The change is applied to the tracked entity and stored at once. The callback runs only
        // after SaveChanges returns, so a failed save never reports a change.
        apply(Part);
        _db.SaveChanges();
        _changed();
    }

    [RelayCommand]
    private void Delete() => _delete(this);

    /// <summary>The editor for the part's kind, with the row as its scope.</summary>
    private PartEditorViewModel CreateEditor() =>
        Kind switch
        {
            RollPartKind.Attack => new AttackPartEditorViewModel(this),
            RollPartKind.Wrap => new WrapPartEditorViewModel(this),
            RollPartKind.Save => new SavePartEditorViewModel(this),
            RollPartKind.Effect => new EffectPartEditorViewModel(this),
            _ => new DamagePartEditorViewModel(this),
        };

    /// <summary>Lays a result out by the part's kind, and leaves <see cref="ResultChip"/> empty
    /// when there is no result to show.</summary>
    public void ShowResult(PartResult? result)
    {
        // Passing null clears the chip and the skip flag. HasResultChip then goes false.
        if (result is null)
        {
            ResultChip = string.Empty;
            ResultIsSkip = false;
            return;
        }
        // A part that was not applied shows its skip reason and sets ResultIsSkip. Every other
        // path clears that flag, so a skipped look never outlasts a later result.
        if (!result.Applied)
        {
            ResultChip = "skipped — " + result.SkipReason;
            ResultIsSkip = true;
            return;
        }
        ResultIsSkip = false;
        // The chip follows the stored Part.Kind rather than the Kind property, so a blank kind
        // that is being put back never picks a layout. Every branch reads Rolls[0] only where a
        // roll is expected: on a forced result or an imposed save it is not read, and an Effect
        // line checks Count first.
        ResultChip = Part.Kind switch
        {
            RollPartKind.Attack => result.Forced
                ? "forced " + (result.Critical ? "critical hit" : result.Hit == true ? "hit" : "miss")
                : result.Fumble
                    ? "natural 1"
                    : result.Critical ? $"{result.Rolls[0].Value} — critical" : $"{result.Rolls[0].Value}",

            RollPartKind.Damage => result.Error is not null ? "could not roll"
                : result.ContributedToCombined ? "joins the total"
                : result.ResolvedExpression.Length == 0 ? string.Empty
                : $"{result.Total}",

            RollPartKind.Wrap => result.Error is not null ? "not applied" : "wrapped the total",

            RollPartKind.Save => Part.SaveMode == Domain.SaveMode.Impose
                    ? result.SaveDc == 0
                        ? "no DC set"
                        : $"DC {result.SaveDc}"
                    : result.Forced
                        ? "forced " + (result.SaveSucceeded == true ? "success" : "failure")
                        : result.SaveDc == 0
                            ? $"{result.Rolls[0].Value}"
                            : $"{result.Rolls[0].Value} — {(result.SaveSucceeded == true ? "succeeds" : "fails")}",

            _ => result.Error is not null ? "could not roll"
                : result.Rolls.Count > 0 ? $"{result.Rolls[0].Value}" : string.Empty,
        };
    }

    /// <summary>A fixed set of choices can never be blank, so a blank one is put back to
    /// the stored choice rather than cleared. Switching the kind is switching the editor.</summary>
    partial void OnKindChanged(string value)
    {
        // Choice runs first, so a blank kind is put back before the editor is considered. The
        // check below keeps the editor as it was for that blank value. The assignment that puts
        // the kind back runs this handler again with the stored kind, which rebuilds the editor
        // and saves that kind to the database.
        Choice(value, Part.Kind, v => Kind = v, p => p.Kind = value);
        if (!string.IsNullOrWhiteSpace(value))
            Editor = CreateEditor();
    }

    partial void OnLabelChanged(string value) => Save(p => p.Label = value);
    partial void OnExpressionChanged(string value) => Save(p => p.Expression = value);
    partial void OnAbilityChanged(string value) => Save(p => p.Ability = Blank(value));
    partial void OnAddAbilityModifierChanged(bool value) => Save(p => p.AddAbilityModifier = value);
    partial void OnAddProficiencyChanged(bool value) => Save(p => p.AddProficiency = value);
    partial void OnSkillChanged(string value) => Save(p => p.Skill = Blank(value));
    partial void OnFlatBonusChanged(int value) => Save(p => p.FlatBonus = value);
    partial void OnTriggerConditionNameChanged(string value) => Save(p => p.TriggerConditionName = Blank(value));
    partial void OnAppliesWhenChanged(string value) =>
        Choice(value, Part.AppliesWhen, v => AppliesWhen = v, p => p.AppliesWhen = value);
    partial void OnUsesSpellAttackChanged(bool value) => Save(p => p.UsesSpellAttack = value);
    partial void OnUsesSpellcastingAbilityModifierChanged(bool value) => Save(p => p.UsesSpellcastingAbilityModifier = value);
    partial void OnRepeatChanged(int value)
    {
        // A repeat below one is put back to one, and only that second assignment is saved. For
        // example, entering 0 stores 1, and the value 0 is never written.
        if (value < 1)
        {
            Repeat = 1;
            return;
        }
        Save(p => p.Repeat = value);
    }

    partial void OnRepeatModeChanged(string value) =>
        Choice(value, Part.RepeatMode, v => RepeatMode = v, p => p.RepeatMode = value);

    partial void OnCritRuleChanged(string value) =>
        Choice(value, Part.CritRule, v => CritRule = v, p => p.CritRule = value);

    partial void OnCriticalExpressionChanged(string value) => Save(p => p.CriticalExpression = Blank(value));
    partial void OnDamageTypeChanged(string value) => Save(p => p.DamageType = Blank(value));

    partial void OnScalesWithChanged(string value) =>
        Choice(value, Part.ScalesWith, v => ScalesWith = v, p => p.ScalesWith = value);

    partial void OnScaleExpressionChanged(string value) => Save(p => p.ScaleExpression = Blank(value));
    partial void OnScaleRepeatChanged(int value) => Save(p => p.ScaleRepeat = value);
    partial void OnScaleFlatBonusChanged(int value) => Save(p => p.ScaleFlatBonus = value);

    partial void OnSaveModeChanged(string value) =>
        Choice(value, Part.SaveMode, v => SaveMode = v, p => p.SaveMode = value);

    partial void OnSaveAbilityChanged(string value) =>
        Choice(value, Part.SaveAbility ?? "Dex", v => SaveAbility = v, p => p.SaveAbility = value);

    partial void OnSaveDcChanged(int value) => Save(p => p.SaveDc = value);
    partial void OnHalfOnSaveChanged(bool value) => Save(p => p.HalfOnSave = value);
}

using System;

namespace GameAccountant.Domain;

/// <summary>
/// One addition within a <see cref="RollDefinition"/> — a d20 roll gives an attack,
/// a d4 Bless gives damage bonus.
/// </summary>
public class RollPart : ISyncable
{
    public Guid Id { get; set; }

    public Guid RollDefinitionId { get; set; }

    /// <summary>
    /// The parts of one definition are totalled in ascending Order.
    /// </summary>
    public int Order { get; set; }

    public string Kind { get; set; } = RollPartKind.Damage;

    public string Label { get; set; } = string.Empty;

    public string Expression { get; set; } = string.Empty;

    public string? Ability { get; set; }

    public bool AddAbilityModifier { get; set; }

    public bool AddProficiency { get; set; }

    public string? Skill { get; set; }

    public int FlatBonus { get; set; }

    /// <summary>
    /// Which condition ("Rage", "Concentrate") must be held for this part to count.
    /// </summary>
    public string? TriggerConditionName { get; set; }

    /// <summary>
    /// One of the Applicability values, e.g. OnHit for damage that lands only on a hit.
    /// </summary>
    public string AppliesWhen { get; set; } = Applicability.Always;

    public bool UsesSpellAttack { get; set; }

    /// <summary>
    /// True for a save-DC part to mean the character's own casting DC instead of the
    /// flat <see cref="SaveDc"/>.
    /// </summary>
    public bool UsesSpellcastingAbilityModifier { get; set; }

    /// <summary>How many times this one part's expression lands.</summary>
    public int Repeat { get; set; } = 1;

    public string RepeatMode { get; set; } = global::GameAccountant.Domain.RepeatMode.Combined;

    /// <summary>None for plain adds, DoubleDice for actual crit damage, Extra for Smite-style crit-only additions.</summary>
    public string CritRule { get; set; } = global::GameAccountant.Domain.CritRule.None;

    /// <summary>
    /// Used in place of Expression on a critical hit when set.
    /// </summary>
    public string? CriticalExpression { get; set; }

    public string? DamageType { get; set; }

    /// <summary>
    /// Default "None" means no scaling; ScaleExpression, ScaleRepeat and ScaleFlatBonus are the
    /// amount added per step.
    /// </summary>
    public string ScalesWith { get; set; } = "None";

    /// <summary>A die notation like "1d8", or just the number of extra repeats.</summary>
    public string? ScaleExpression { get; set; }

    public int ScaleRepeat { get; set; }

    public int ScaleFlatBonus { get; set; }

    public string? ScaleLookupLabel { get; set; }

    /// <summary>Make for the character's own save, Impose for a save DC the target has to beat.</summary>
    public string SaveMode { get; set; } = global::GameAccountant.Domain.SaveMode.Impose;

    public string? SaveAbility { get; set; }

    public int SaveDc { get; set; }

    /// <summary>
    /// When true, a successful save still takes half the damage.
    /// </summary>
    public bool HalfOnSave { get; set; }

    public DateTime UpdatedUtc { get; set; }

    public Guid OriginNodeId { get; set; }

    public DateTime? DeletedUtc { get; set; }

    /// <summary>
    /// This part copied under another definition's id, with a fresh id of its own.
    /// </summary>
    public RollPart CloneFor(Guid definitionId) => new()
    {
        Id = Guid.CreateVersion7(),
        RollDefinitionId = definitionId,
        Order = Order,
        Kind = Kind,
        Label = Label,
        Expression = Expression,
        Ability = Ability,
        AddAbilityModifier = AddAbilityModifier,
        AddProficiency = AddProficiency,
        Skill = Skill,
        FlatBonus = FlatBonus,
        TriggerConditionName = TriggerConditionName,
        AppliesWhen = AppliesWhen,
        UsesSpellAttack = UsesSpellAttack,
        UsesSpellcastingAbilityModifier = UsesSpellcastingAbilityModifier,
        Repeat = Repeat,
        RepeatMode = RepeatMode,
        CritRule = CritRule,
        CriticalExpression = CriticalExpression,
        DamageType = DamageType,
        ScalesWith = ScalesWith,
        ScaleExpression = ScaleExpression,
        ScaleRepeat = ScaleRepeat,
        ScaleFlatBonus = ScaleFlatBonus,
        ScaleLookupLabel = ScaleLookupLabel,
        SaveMode = SaveMode,
        SaveAbility = SaveAbility,
        SaveDc = SaveDc,
        HalfOnSave = HalfOnSave,
    };
}

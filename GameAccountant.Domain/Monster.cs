using System;

namespace GameAccountant.Domain;

/// <summary>
/// A reusable monster/NPC profile any encounter can pull from whole. Deliberately flat.
/// </summary>
public class Monster : ISyncable
{
    public Guid Id { get; set; }

    /// <summary>
    /// Null while this is still a standing library entry rather than one campaign's.
    /// </summary>
    public Guid? CampaignId { get; set; }

    public string Label { get; set; } = string.Empty;

    /// <summary>
    /// Which rules this creature is written under; null until one is picked.
    /// </summary>
    public Guid? RulesetId { get; set; }

    /// <summary>
    /// Unlike the ruleset and alignment, a creature type is always required.
    /// </summary>
    public Guid CreatureTypeId { get; set; }

    /// <summary>
    /// One of the <see cref="MonsterSize"/> values.
    /// </summary>
    public int Size { get; set; } = MonsterSize.Medium;

    /// <summary>
    /// Null when no alignment was stored.
    /// </summary>
    public Guid? AlignmentId { get; set; }

    /// <summary>
    /// Text, so fractional ratings such as "1/4" keep their written form.
    /// </summary>
    public string ChallengeRating { get; set; } = string.Empty;

    public string DescriptionMd { get; set; } = string.Empty;

    public int Ac { get; set; }

    public int InitiativeBonus { get; set; }

    public int HpMax { get; set; }

    /// <summary>
    /// Source this row was imported from, if any.
    /// </summary>
    public Guid? SourceId { get; set; }

    public DateTime CreatedUtc { get; set; }

    public DateTime UpdatedUtc { get; set; }

    public Guid OriginNodeId { get; set; }

    public DateTime? DeletedUtc { get; set; }
}

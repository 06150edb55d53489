namespace GameAccountant.Domain;
/// <summary>
/// Campaign-owned ability list. Each campaign carries its own short name (e.g. "Str"),
/// long name, and ordinal.
/// </summary>
public class CampaignAbility : ISyncable
{
    /// <summary>
    /// Abilities are stored per campaign. ActorAbility refers to this Id rather than to the fixed
    /// codes in Ability, so two campaigns may label the same ability differently.
    /// </summary>
    public Guid Id { get; set; }
    /// <summary>
    /// CampaignId is required here, unlike the nullable CampaignId on baseline-capable types.
    /// </summary>
    public Guid CampaignId { get; set; }
    /// <summary>Short name, e.g. "Str".</summary>
    public string Label { get; set; } = string.Empty;
    /// <summary>Full name, e.g. "Strength".</summary>
    public string LongName { get; set; } = string.Empty;
    /// <summary>Display order within the campaign.</summary>
    public int Ordinal { get; set; }

    /// <summary>
    /// These are synced metadata. A non-null DeletedUtc tombstones the row.
    /// </summary>
    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

/// <summary>
/// One ability's score for one actor.
/// </summary>
public class ActorAbility : ISyncable
{
    /// <summary>
    /// AbilityId points at a CampaignAbility row. Nothing here prevents two rows for the same actor
    /// and ability.
    /// </summary>
    public Guid Id { get; set; }
    public Guid ActorId { get; set; }
    public Guid AbilityId { get; set; }
    /// <summary>
    /// Score is a plain int with no range check.
    /// </summary>
    public int Score { get; set; }
    /// <summary>True when the actor is proficient in saves using this ability.</summary>
    public bool SaveProficient { get; set; }

    /// <summary>
    /// These are synced metadata.
    /// </summary>
    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

/// <summary>
/// One skill's proficiency state for one actor. Skill names are plain strings.
/// </summary>
public class ActorSkill : ISyncable
{
    /// <summary>
    /// SkillName is free text, so matching depends on exact spelling.
    /// </summary>
    public Guid Id { get; set; }
    public Guid ActorId { get; set; }
    public string SkillName { get; set; } = string.Empty;
    /// <summary>
    /// HasExpertise and IsProficient are independent flags. Nothing stops expertise being set
    /// without proficiency.
    /// </summary>
    public bool IsProficient { get; set; }
    /// <summary>Expertise — proficiency bonus counted twice.</summary>
    public bool HasExpertise { get; set; }

    /// <summary>
    /// These are synced metadata.
    /// </summary>
    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

/// <summary>
/// A feature an actor class grants at a given level — Sneak Attack (Rogue 1), Cunning Action
/// (Rogue 2), Rage (Barbarian 1), and so on.
/// </summary>
/// <remarks>The feature's name and description only.</remarks>
public class ClassFeature : ISyncable
{
    /// <summary>
    /// Level is the class level that grants the feature. A null CampaignId marks a baseline row.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>NULL = game baseline row; non-NULL = authored within that campaign.</summary>
    public Guid? CampaignId { get; set; }

    /// <summary>The class that grants this feature.</summary>
    public Guid ActorClassId { get; set; }

    /// <summary>Feature name, e.g. "Sneak Attack", "Cunning Action".</summary>
    public string Label { get; set; } = string.Empty;

    /// <summary>Class level at which this feature is granted (1 for a level-1 feature).</summary>
    public int Level { get; set; }

    /// <summary>Bundled markdown description from the source data pack, or empty if not set.</summary>
    public string DescriptionMd { get; set; } = string.Empty;

    /// <summary>
    /// These are synced metadata. A non-null DeletedUtc tombstones the feature.
    /// </summary>
    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid     OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

namespace GameAccountant.Domain;
/// <summary>
/// A character class from the 5e SRD (e.g. "Wizard", "Fighter").
/// <para>
/// Baseline rows have a fixed, deterministic GUID per campaign type (see well-known IDs below).
/// </para>
/// </summary>
/// <remarks>
/// HitDie is the class's hit die sides (6, 8, 10, or 12).
/// DescriptionMd holds bundled markdown description text from the source data pack.
/// </remarks>
public class ActorClass : ISyncable
{
    /// <summary>
    /// Baseline rows use the fixed IDs below, so they must never change. Every copy relies on the
    /// same GUID naming the same class.
    /// </summary>
    public Guid Id { get; set; }

    // --- Well-known campaign type classes ---
    /// <summary>Barbarian (SRD) — rage, reckless attack, defense.</summary>
    public static readonly Guid BarbarianId  = Guid.Parse("b4000000-0000-0000-0000-000000000001");
    /// <summary>Bard (SRD) — spellcasting, performance, inspiration.</summary>
    public static readonly Guid BardId       = Guid.Parse("b4000000-0000-0000-0000-000000000002");
    /// <summary>Cleric (SRD) — spellcasting (Wisdom), channel divinity.</summary>
    public static readonly Guid ClericId     = Guid.Parse("b4000000-0000-0000-0000-000000000003");
    /// <summary>Druid (SRD) — spellcasting (Wisdom), wild shape.</summary>
    public static readonly Guid DruidId      = Guid.Parse("b4000000-0000-0000-0000-000000000004");
    /// <summary>Fighter (SRD) — fighting style, second wind.</summary>
    public static readonly Guid FighterId    = Guid.Parse("b4000000-0000-0000-0000-000000000005");
    /// <summary>Monk (SRD) — martial arts, ki, unarmored movement.</summary>
    public static readonly Guid MonkId       = Guid.Parse("b4000000-0000-0000-0000-000000000006");
    /// <summary>Paladin (SRD) — spellcasting (Charisma), divine smite.</summary>
    public static readonly Guid PaladinId    = Guid.Parse("b4000000-0000-0000-0000-000000000007");
    /// <summary>Ranger (SRD) — spellcasting (Wisdom), favored enemy, natural explorer.</summary>
    public static readonly Guid RangerId     = Guid.Parse("b4000000-0000-0000-0000-000000000008");
    /// <summary>Rogue (SRD) — sneak attack, expertise, thieves' cant.</summary>
    public static readonly Guid RogueId      = Guid.Parse("b4000000-0000-0000-0000-000000000009");
    /// <summary>Sorcerer (SRD) — spellcasting (Charisma), sorcery points.</summary>
    public static readonly Guid SorcererId   = Guid.Parse("b4000000-0000-0000-0000-00000000000a");
    /// <summary>Warlock (SRD) — spellcasting via pact, eldritch invocations.</summary>
    public static readonly Guid WarlockId    = Guid.Parse("b4000000-0000-0000-0000-00000000000b");
    /// <summary>Wizard (SRD) — spellcasting via book, arcane recovery.</summary>
    public static readonly Guid WizardId     = Guid.Parse("b4000000-0000-0000-0000-00000000000c");

    // --- Major SRD subclasses ---
    /// <summary>Path of the Berserker (Barbarian).</summary>
    public static readonly Guid BerserkerId  = Guid.Parse("b4000000-0000-0000-0000-00000000000d");
    /// <summary>College of Lore (Bard).</summary>
    public static readonly Guid LoreId       = Guid.Parse("b4000000-0000-0000-0000-00000000000e");
    /// <summary>Life Domain (Cleric).</summary>
    public static readonly Guid LifeDomainId = Guid.Parse("b4000000-0000-0000-0000-00000000000f");
    /// <summary>Circle of the Land (Druid).</summary>
    public static readonly Guid LandId       = Guid.Parse("b4000000-0000-0000-0000-000000000010");
    /// <summary>Champion (Fighter).</summary>
    public static readonly Guid ChampionId   = Guid.Parse("b4000000-0000-0000-0000-000000000011");
    /// <summary>Way of the Open Hand (Monk).</summary>
    public static readonly Guid OpenHandId   = Guid.Parse("b4000000-0000-0000-0000-000000000012");
    /// <summary>Oath of Devotion (Paladin).</summary>
    public static readonly Guid DevotionId   = Guid.Parse("b4000000-0000-0000-0000-000000000013");
    /// <summary>Hunter (Ranger).</summary>
    public static readonly Guid HunterId     = Guid.Parse("b4000000-0000-0000-0000-000000000014");
    /// <summary>Thief (Rogue).</summary>
    public static readonly Guid ThiefId      = Guid.Parse("b4000000-0000-0000-0000-000000000015");
    /// <summary>Draconic Bloodline (Sorcerer).</summary>
    public static readonly Guid DraconicId   = Guid.Parse("b4000000-0000-0000-0000-000000000016");
    /// <summary>The Fiend (Warlock).</summary>
    public static readonly Guid FiendId      = Guid.Parse("b4000000-0000-0000-0000-000000000017");
    /// <summary>School of Evocation (Wizard).</summary>
    public static readonly Guid EvokerId     = Guid.Parse("b4000000-0000-0000-0000-000000000018");

    /// <summary>Human label, e.g. "Wizard".</summary>
    public string Label { get; set; } = string.Empty;

    /// <summary>
    /// Optional reference to the parent class this subclass belongs to
    /// (null for base classes).
    /// </summary>
    public Guid? ParentClassId { get; set; }

    /// <summary>Hit die sides: 6, 8, 10, or 12 (e.g. Wizard 6, Fighter 10).</summary>
    public int HitDie { get; set; }

    /// <summary>
    /// Bundled markdown description from the source data pack, or empty if not set.
    /// </summary>
    public string DescriptionMd { get; set; } = string.Empty;

    /// <summary>NULL = game baseline/pack row; non-NULL = authored within that campaign.</summary>
    public Guid? CampaignId { get; set; }

    /// <summary>
    /// These four fields are the ISyncable contract shared by every synced record here. Other types
    /// document UpdatedUtc as the last-writer-wins stamp set on every write.
    /// </summary>
    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    /// <summary>
    /// OriginNodeId is documented elsewhere as the node that last wrote the row. It is not the
    /// campaign or the pack that first supplied it.
    /// </summary>
    public Guid     OriginNodeId { get; set; }
    /// <summary>
    /// As on the other synced types, a non-null DeletedUtc marks a tombstone rather than a removed
    /// row. This lets the deletion itself propagate to other copies.
    /// </summary>
    public DateTime? DeletedUtc { get; set; }
}

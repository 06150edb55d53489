namespace GameAccountant.Domain;
/// <summary>
/// A type of actor in a game world – player character, non-player character, or monster.
/// <para>
/// Baseline rows have a fixed, deterministic GUID per campaign type (see well-known IDs below).
/// </para>
/// </summary>
public class ActorType : ISyncable
{
    /// <summary>
    /// PlayerCharacterId, NonPlayerCharacterId and MonsterId are fixed baseline IDs shared by every
    /// copy. Changing one would detach existing actors that reference it.
    /// </summary>
    public Guid Id { get; set; }

    // --- Well-known campaign type actor types ---
    public static readonly Guid PlayerCharacterId    = Guid.Parse("d0000000-0000-0000-0000-000000000001");
    /// <summary>
    /// The "d0000000" prefix keeps these IDs apart from the class, coin and campaign ID ranges.
    /// </summary>
    public static readonly Guid NonPlayerCharacterId = Guid.Parse("d0000000-0000-0000-0000-000000000002");
    public static readonly Guid MonsterId            = Guid.Parse("d0000000-0000-0000-0000-000000000003");

    /// <summary>Human label, e.g. "Player Character".</summary>
    public string Label { get; set; } = string.Empty;

    /// <summary>NULL = game baseline; non-NULL = authored within that campaign.</summary>
    public Guid? CampaignId { get; set; }

    /// <summary>
    /// These are synced metadata. A non-null DeletedUtc hides the row without erasing it.
    /// </summary>
    public DateTime CreatedUtc  { get; set; }
    public DateTime UpdatedUtc  { get; set; }
    public Guid     OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }

    /// <summary>Short description shown when this actor type is selected.</summary>
    public string Description { get; set; } = string.Empty;
}

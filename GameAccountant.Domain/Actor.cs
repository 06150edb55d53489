using System;

namespace GameAccountant.Domain;

/// <summary>
/// Anyone or anything on the table: a player character, a non-player character or a monster. Its hit points live here; a player character's sheet details live in its <see cref="GameCharacter"/>.
/// </summary>
public class Actor : ISyncable
{
    public Guid Id { get; set; }

    public Guid ActorTypeId { get; set; }

    /// <summary>Every actor belongs to one campaign.</summary>
    public Guid CampaignId { get; set; }

    public string Label { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    /// <summary>Hit point maximum before the character's adjustment; current hit points are the maximum less <see cref="Damage"/>.</summary>
    public int HpMax { get; set; }

    public int Damage { get; set; }

    /// <summary>With the party now; the seeded characters start active.</summary>
    public bool IsActive { get; set; } = true;

    public bool IsTemplate { get; set; }

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

using System;

namespace GameAccountant.Domain;

/// <summary>
/// The sheet details of a player character, one per <see cref="Actor"/>.
/// </summary>
public class GameCharacter : ISyncable
{
    public Guid Id { get; set; }

    public Guid ActorId { get; set; }

    /// <summary>The character's class, or null when none is picked.</summary>
    public Guid? ClassId { get; set; }

    public string FullName { get; set; } = string.Empty;

    public string Nickname { get; set; } = string.Empty;

    public string PlayerName { get; set; } = string.Empty;

    public int Level { get; set; } = 1;

    /// <summary>Lowest natural d20 that is a critical; 0 takes the usual 20.</summary>
    public int CriticalOn { get; set; }

    /// <summary>0 derives the proficiency bonus from the level.</summary>
    public int ProficiencyBonusOverride { get; set; }

    /// <summary>An ability code such as "Int", or empty.</summary>
    public string SpellcastingAbility { get; set; } = string.Empty;

    public int HpMaxAdjust { get; set; }

    public int TempHp { get; set; }

    public int HitDieSides { get; set; }

    public int ArmorClass { get; set; }

    public int Speed { get; set; }

    public DateTime? DateRetired { get; set; }

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

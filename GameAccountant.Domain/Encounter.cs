using System;

namespace GameAccountant.Domain;

/// <summary>
/// A numbered fight or scene of a campaign; its seats are <see cref="EncounterActor"/> rows.
/// </summary>
public class Encounter : ISyncable
{
    public Guid Id { get; set; }

    public Guid CampaignId { get; set; }

    public int Number { get; set; }

    public string Label { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string GameLocation { get; set; } = string.Empty;

    /// <summary>Campaign clock ticks when it began.</summary>
    public long GameTime { get; set; }

    public int CurrentRound { get; set; }

    /// <summary>The seat whose turn it is.</summary>
    public Guid? CurrentCombatantId { get; set; }

    public DateTime? EndedUtc { get; set; }

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

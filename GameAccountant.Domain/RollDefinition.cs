using System;

namespace GameAccountant.Domain;

/// <summary>
/// What a named roll is. Its contents are itemized as <see cref="RollPart"/> rows.
/// </summary>
public class RollDefinition : ISyncable
{
    public Guid Id { get; set; }

    /// <summary>Null for a roll against a monster's sheet rather than one of your own.</summary>
    public Guid? ActorId { get; set; }

    /// <summary>
    /// Set for a roll against a <see cref="Monster"/>'s sheet.
    /// </summary>
    public Guid? MonsterId { get; set; }

    public string Label { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string Group { get; set; } = ActionGroup.MainWeapon;

    /// <summary>
    /// The counter this definition is tied to, if any.
    /// </summary>
    public string? CounterLabel { get; set; }

    /// <summary>
    /// Paired with CounterLabel: the roll restores that counter instead of spending it.
    /// </summary>
    public bool Restores { get; set; }

    public Guid? SourceId { get; set; }

    public DateTime UpdatedUtc { get; set; }

    public Guid OriginNodeId { get; set; }

    public DateTime? DeletedUtc { get; set; }
}

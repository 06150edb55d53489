using System;

namespace GameAccountant.Domain;

/// <summary>
/// Ranks the things a character does constantly — attacks, ability and skill checks, and
/// whatever else the sheet puts on the bookkeeper.
///
/// A Toggle is a mode that is already running and never spends anything on being
/// clicked; <see cref="ConditionName"/> is what it adds while it holds. A Utility
/// trades its use for the resource it restores.
/// </summary>
public class FavoredAction : ISyncable
{
    public Guid Id { get; set; }

    public Guid ActorId { get; set; }

    /// <summary>
    /// The fully qualified name is needed because the class ActionGroup and this property share a
    /// name.
    /// </summary>
    public string ActionGroup { get; set; } = global::GameAccountant.Domain.ActionGroup.MainWeapon;

    /// <summary>
    /// Orders the actions within one Actor's sheet.
    /// </summary>
    public int Ranking { get; set; }

    /// <summary>null for a Toggle or a Utility — either being the whole of what it does.</summary>
    public Guid? RollDefinitionId { get; set; }

    /// <summary>
    /// "Rage", "Concentrate" — what a Toggle switches on.
    /// </summary>
    public string? ConditionName { get; set; }

    /// <summary>
    /// One of the FavoredActionKind values; a RollPlan is the one kind that needs RollDefinitionId.
    /// </summary>
    public string Kind { get; set; } = FavoredActionKind.RollPlan;

    public string Label { get; set; } = string.Empty;

    /// <summary>Off is what keeps a sheet from filling with everything this campaign owns.</summary>
    public bool IsOnSheet { get; set; } = true;

    /// <summary>"Hit Dice" — the counter a Utility restores.</summary>
    public string? CounterLabel { get; set; }

    public DateTime CreatedUtc { get; set; }
    public DateTime UpdatedUtc { get; set; }
    public Guid OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

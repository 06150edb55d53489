using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>
/// Whether a roll part takes part in a given roll.
/// </summary>
/// <remarks>
/// Checked before a part rolls, so a part that doesn't apply never rolls.
/// A part says when it applies with <see cref="RollPart.AppliesWhen"/>.
/// </remarks>
public static class PartApplicability
{
    /// <summary>
    /// Whether the part applies, and if not, why it was skipped.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A part wired to a condition rolls only while <see cref="RollPart.TriggerConditionName"/>
    /// is among the active conditions.
    /// </para>
    /// <para>
    /// Then whatever the part says about the roll's outcome. A save that hasn't been made
    /// reads as a failure; a part that needs a hit is only skipped by an attack that missed.
    /// </para>
    /// </remarks>
    public static bool Applies(RollPart part, RollState state, ISet<string> activeConditions, out string? skipReason)
    {
        // The trigger condition is checked first, so its reason wins over any outcome reason.
        if (!string.IsNullOrWhiteSpace(part.TriggerConditionName) &&
            !activeConditions.Contains(part.TriggerConditionName))
        {
            skipReason = $"condition {part.TriggerConditionName} is not active";
            return false;
        }

        // With no attack rolled, Hit is null: OnHit applies and OnMiss is skipped. An unset save
        // lets OnFailedSave apply and skips OnSuccessfulSave. Any other value applies.
        skipReason = part.AppliesWhen switch
        {
            "OnHit" when state.Hit == false => "the attack missed",
            "OnCriticalHit" when !state.Critical => "needs a critical hit",
            "OnMiss" when state.Hit != false => "needs the attack to miss",
            "OnFailedSave" when state.SaveSucceeded == true => "the save succeeded",
            "OnSuccessfulSave" when state.SaveSucceeded != true => "needs a successful save",
            _ => null,
        };

        return skipReason is null;
    }
}

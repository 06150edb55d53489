/*
 * Lists the string values RollPart.AppliesWhen can hold, each naming the roll outcome (hit,
 * critical, miss or save result) under which a part counts.
 */
namespace GameAccountant.Domain;

/// <summary>
/// When a part's contribution actually counts.
/// </summary>
public static class Applicability
{
    /// <summary>
    /// RollPart.AppliesWhen starts at this value.
    /// </summary>
    public const string Always = "Always";

    public const string OnHit = "OnHit";

    public const string OnCriticalHit = "OnCriticalHit";

    public const string OnMiss = "OnMiss";

    public const string OnFailedSave = "OnFailedSave";

    public const string OnSuccessfulSave = "OnSuccessfulSave";
}

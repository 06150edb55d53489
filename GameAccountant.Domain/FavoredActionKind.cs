namespace GameAccountant.Domain;

/// <summary>
/// The three ways something ranked in Favored Actions can run.
///
/// A RollPlan declares a roll. A Toggle is a mode that is already running, and it never
/// spends anything on being clicked: <see cref="FavoredAction.ConditionName"/> is what it
/// adds while it holds. A Utility trades its use for the resource it restores.
/// </summary>
public static class FavoredActionKind
{
    public const string RollPlan = "RollPlan";

    /// <summary>
    /// A Toggle never spends a resource when clicked.
    /// </summary>
    public const string Toggle = "Toggle";

    /// <summary>
    /// A Utility spends its use to restore a counter.
    /// </summary>
    public const string Utility = "Utility";
}

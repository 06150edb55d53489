namespace GameAccountant.Engine;

/// <summary>
/// Forced outcomes for a test roll. Every field is nullable; null means decide by dice as usual.
/// </summary>
public sealed record TestScenario(bool? Hit = null, bool? Critical = null, bool? SaveSucceeded = null)
{
    /// <summary>
    /// Whether the hit is forced one way or the other.
    /// </summary>
    public bool ForcesAttack => Hit.HasValue;
}

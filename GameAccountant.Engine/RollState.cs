namespace GameAccountant.Engine;

/// <summary>
/// What the rolls so far said, for the parts that come after them.
/// </summary>
/// <remarks>
/// Separate from the per-part <see cref="PartResult"/> because "did it hit" is read by
/// a later part — <c>OnHit</c> damage — long after the attack's own result is in the
/// list.
/// </remarks>
public sealed class RollState
{
    /// <summary>Whether the attack hit, once one is rolled.</summary>
    public bool? Hit { get; set; }

    /// <summary>Whether it was a critical.</summary>
    public bool Critical { get; set; }

    /// <summary>Whether the save was beaten, once one is made.</summary>
    public bool? SaveSucceeded { get; set; }
}

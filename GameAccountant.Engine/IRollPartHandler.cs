namespace GameAccountant.Engine;

using GameAccountant.Domain;

/// <summary>
/// Resolves one <see cref="RollPart"/> of a kind against a <see cref="RollContext"/>.
/// </summary>
public interface IRollPartHandler
{
    /// <summary>
    /// Called only for parts that apply; skipped parts never reach a handler.
    /// </summary>
    PartResult Execute(RollPart part, RollContext context);
}

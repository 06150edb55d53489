namespace GameAccountant.Engine;

/// <summary>
/// The handler that rolls each kind of part.
/// </summary>
/// <remarks>
/// A kind with no handler of its own is rolled as an effect.
/// </remarks>
public static class RollPartHandlers
{
    private static readonly EffectHandler Effect = new();

    /// <summary>
    /// Keys match case-sensitively, and any other spelling falls back to the effect handler. One
    /// instance serves every roll, so per-roll data lives in the context.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, IRollPartHandler> ByKind =
        new Dictionary<string, IRollPartHandler>
        {
            ["Attack"] = new AttackHandler(),
            ["Damage"] = new DamageHandler(),
            ["Wrap"] = new WrapHandler(),
            ["Save"] = new SaveHandler(),
            ["Effect"] = Effect,
        };

    /// <summary>Resolves the handler for a roll part kind.</summary>
    public static IRollPartHandler For(string kind) =>
        ByKind.TryGetValue(kind, out IRollPartHandler? handler) ? handler : Effect;
}

// Stand-in for the outside dice library the Engine rolls with (no registry here serves it):
// the die types and flags the Engine reads off each die, written from the Engine's callers.
namespace Dice;

/// <summary>What kind of entry a die in <see cref="RollResult.Values"/> is; every die rolled here is Normal.</summary>
public enum DieType
{
    Normal,
}

/// <summary>What a single die came up as.</summary>
[Flags]
public enum DieFlags
{
    None = 0,
    /// <summary>The natural maximum, or whatever a <c>cs</c> test in the notation says.</summary>
    Critical = 1,
    /// <summary>A natural 1, or whatever a <c>cf</c> test in the notation says.</summary>
    Fumble = 2,
    /// <summary>Rolled, then left out of the total by a keep or drop.</summary>
    Dropped = 4,
}

/// <summary>One die rolled.</summary>
public readonly struct DieResult
{
    internal DieResult(int face, DieFlags flags)
    {
        Face = face;
        Flags = flags;
    }

    public DieType DieType => DieType.Normal;

    public DieFlags Flags { get; }

    /// <summary>The face that came up; only the roll's own text shows it.</summary>
    internal int Face { get; }

    /// <summary>The same die, now left out of the total.</summary>
    internal DieResult Dropped() => new(Face, Flags | DieFlags.Dropped);
}

// Stand-in for the outside dice library the Engine rolls with (no registry here serves it):
// the result of one roll, written from what the Engine reads of it.
namespace Dice;

/// <summary>A finished roll: the total, every die rolled, and the working shown to a reader.</summary>
public sealed class RollResult
{
    private readonly string _shown;

    internal RollResult(decimal value, IReadOnlyList<DieResult> values, string shown)
    {
        Value = value;
        Values = values;
        _shown = shown;
    }

    /// <summary>The total, dropped dice left out.</summary>
    public decimal Value { get; }

    /// <summary>Every die rolled, dropped ones included and flagged so.</summary>
    public IReadOnlyList<DieResult> Values { get; }

    /// <summary>
    /// The working in a code span, then the total: the Engine prints this in Markdown, where marks
    /// such as "~3~" for a dropped die would otherwise turn into strikeout or emphasis.
    /// </summary>
    public override string ToString() =>
        $"`{_shown}` = {Value.ToString(System.Globalization.CultureInfo.InvariantCulture)}";
}

namespace GameAccountant.Engine;

using System.Text.RegularExpressions;
using GameAccountant.Domain;

/// <summary>
/// How much a spell grows. Every part names what its dice scale with:
///
/// <list type="bullet">
/// <item><b>SlotLevel</b> — the steps the spell is cast above its own level.</item>
/// <item><b>CharacterLevel</b> — cantrip levels: 5, 11, 17, steps 1, 2, 3.</item>
/// <item><b>ProficiencyBonus</b> — the caster's proficiency bonus.</item>
/// <item><b>ActorValue</b> — a value looked up on the character.</item>
/// </list>
///
/// Anything else does not scale at all.
/// </summary>
public static class SpellScaling
{
    /// <summary>
    /// Cantrip improvements, by the caster's own level rather than the spell's.
    /// </summary>
    private static readonly int[] CantripLevels = [5, 11, 17];

    /// <summary>
    /// A single roll's term - <c>2d10</c>, <c>d20</c>, no modifier. <see cref="Grow"/>
    /// only merges a pair shaped like this; anything else is joined.
    /// </summary>
    private static readonly Regex SingleTerm = new(@"^(?<count>\d*)d(?<sides>\d+)$", RegexOptions.Compiled);

    /// <summary>
    /// Counts thresholds reached, e.g. level 4 gives 0, level 11 gives 2, level 20 gives 3.
    /// </summary>
    public static int CantripSteps(int characterLevel)
    {
        var steps = 0;
        foreach (var threshold in CantripLevels)
            if (characterLevel >= threshold) steps++;

        return steps;
    }

    /// <summary>How many levels the cast is above what the spell is learned at - never negative.</summary>
    public static int SlotSteps(int castLevel, int spellLevel) => Math.Max(0, castLevel - spellLevel);

    /// <summary>
    /// The steps a part scales with. <paramref name="lookupValue"/> is read for an ActorValue part:
    /// the value of the part's lookup label on the character.
    /// </summary>
    public static int StepsFor(
        RollPart part, int characterLevel, int slotSteps, int proficiencyBonus, Func<string, int?>? lookupValue = null)
        => part.ScalesWith switch
        {
            "SlotLevel" => slotSteps,
            "CharacterLevel" => CantripSteps(characterLevel),
            "ProficiencyBonus" => proficiencyBonus,
            "ActorValue" => lookupValue?.Invoke(part.ScaleLookupLabel?.Trim() ?? "") ?? 0,
            _ => 0,
        };

    /// <summary>
    /// Applies already-decided steps to a base dice expression. <paramref name="baseExpression"/>
    /// is the part's own dice; <paramref name="scaleExpression"/> is what one step of scaling adds.
    ///
    /// Two <i>single</i> terms of the same die merge into one (<c>2d10 + d10</c> ⇒ <c>3d10</c>).
    /// Everything else is joined with a <c>+</c>.
    /// </summary>
    public static string Grow(string baseExpression, string scaleExpression, int steps)
    {
        // With no steps or no scaling dice the base is returned untrimmed.
        if (steps <= 0 || string.IsNullOrWhiteSpace(scaleExpression))
            return baseExpression;

        var added = RollExpression.ScaleDice(scaleExpression.Trim(), steps);
        var printed = baseExpression.Trim();
        // A part with no dice of its own is just its scaling, e.g. base empty, scale d6, 2 steps
        // gives what ScaleDice returns for d6 by 2.
        if (printed.Length == 0)
            return added;

        var printedTerm = SingleTerm.Match(printed);
        var addedTerm = SingleTerm.Match(added);
        // Merging needs both sides to be a bare single term with equal sides; 2d10+1 or 1d8 with
        // 1d10 are joined with a plus instead.
        if (printedTerm.Success && addedTerm.Success && printedTerm.Groups["sides"].Value == addedTerm.Groups["sides"].Value)
        {
            var count = Count(printedTerm) + Count(addedTerm);
            return $"{count}d{printedTerm.Groups["sides"].Value}";
        }

        return printed + " + " + added;
    }

    /// <summary>
    /// A bare d10 has an empty count, read as one die.
    /// </summary>
    private static int Count(Match term)
        => term.Groups["count"].Value.Length == 0
            ? 1
            : int.Parse(term.Groups["count"].Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
}

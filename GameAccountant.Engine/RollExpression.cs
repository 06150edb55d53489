using System.Text.RegularExpressions;
using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>
/// Working with dice expressions such as "5d12" or "6d6 + 3": scaling dice, joining terms,
/// validating, and converting a roll label into a description tag.
/// </summary>
public static class RollExpression
{
    /// <summary>
    /// Tags hold only letters, digits and underscores, the same set Tag produces, so every label
    /// Tag builds is removed by Strip, accented letters and other scripts included.
    /// </summary>
    private static readonly Regex Tags = new(@"\[[\p{L}\p{Nd}_]*\]", RegexOptions.Compiled);
    /// <summary>
    /// An empty count means one die, so "d6" still matches and ScaleDice treats it as "1d6".
    /// </summary>
    private static readonly Regex DiceTerms = new(@"(?<count>\d*)d(?<sides>\d+)", RegexOptions.Compiled);

    /// <summary>
    /// Converts a roll label into a description tag: every character that is not a letter or digit
    /// becomes an underscore, so "Shield of Faith" => "[Shield_of_Faith]". An empty label gives "[Part]".
    /// </summary>
    public static string Tag(string label)
    {
        // Each non-letter-or-digit character becomes its own underscore, so "a - b" gives "a___b"
        // and two labels differing only in punctuation share a tag.
        string name = new([.. label.Select(c => char.IsLetterOrDigit(c) ? c : '_')]);
        return name.Length > 0 ? $"[{name}]" : "[Part]";
    }

    /// <summary>Removes every bracketed tag from the expression.</summary>
    public static string Strip(string expression)
    {
        return Tags.Replace(expression, string.Empty);
    }

    /// <summary>Multiplies every die count by <paramref name="factor"/>: "1d4" ×2 => "2d4", "d6" ×3 => "3d6".
    /// Terms without dice are left alone.
    /// </summary>
    public static string ScaleDice(string expression, int factor) =>
        DiceTerms.Replace(expression, match =>
        {
            string count = match.Groups["count"].Value;
            // The invariant culture keeps digit parsing independent of the current locale; a very
            // long count overflows int and throws.
            int number = count.Length == 0 ? 1 : int.Parse(count, System.Globalization.CultureInfo.InvariantCulture);
            // With factor 2, "d8 + 2" becomes "2d8 + 2": the flat 2 has no "d" and is untouched.
            return $"{number * factor}d{match.Groups["sides"].Value}";
        });

    /// <summary>Joins terms with + or -, keeping any term's internal spaces intact.</summary>
    public static string Join(IEnumerable<string> terms)
    {
        System.Text.StringBuilder text = new();
        foreach (string term in terms)
        {
            string trimmed = term.Trim();
            // The first term is appended as is, even if it starts with a minus.
            if (text.Length == 0)
            {
                text.Append(trimmed);
            }
            else if (trimmed.StartsWith('-'))
            {
                // Drop the minus sign and any space after it, so "- 3" joins as " - 3".
                text.Append(" - ").Append(trimmed[1..].TrimStart());
            }
            else
            {
                text.Append(" + ").Append(trimmed);
            }
        }
        return text.ToString();
    }

    /// <summary>True when the expression parses — bracketed tags are ignored.</summary>
    public static bool TryValidate(string expression, out string error)
    {
        return TryRoll(expression, out _, out error);
    }

    /// <summary>
    /// Tags are stripped before rolling, so labels never reach the dice parser; whitespace-only
    /// input fails with "nothing to roll" rather than an exception.
    /// </summary>
    public static bool TryRoll(string expression, [System.Diagnostics.CodeAnalysis.MaybeNullWhen(false)] out Dice.RollResult result, out string error)
    {
        string stripped = Strip(expression).Trim();
        if (stripped.Length == 0)
        {
            result = null;
            error = "nothing to roll";
            return false;
        }

        try
        {
            result = Dice.Roller.Roll(stripped);
            error = string.Empty;
            return true;
        }
        catch (Exception ex) when (ex is not OutOfMemoryException and not StackOverflowException)
        {
            result = null;
            error = ex.Message;
            return false;
        }
    }
}

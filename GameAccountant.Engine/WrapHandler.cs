using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>
/// Places the rolls so far inside an expression.
/// </summary>
/// <remarks>
/// <para>
/// The part's expression must contain the literal <c>{0}</c>. Everything folded into the
/// combined roll so far is joined and put in its place, and the result, tagged with the
/// part's label, becomes the combined roll.
/// </para>
/// <para>
/// An expression without the placeholder, or nothing before it to wrap, is reported as an
/// error and wraps nothing.
/// </para>
/// </remarks>
public sealed class WrapHandler : IRollPartHandler
{
    /// <summary>The placeholder a wrap's expression spells.</summary>
    public const string Placeholder = "{0}";

    /// <inheritdoc />
    public PartResult Execute(RollPart part, RollContext context)
    {
        // Trimmed first, so surrounding whitespace is not carried into the wrapped result.
        string expression = part.Expression?.Trim() ?? string.Empty;
        if (!expression.Contains(Placeholder, StringComparison.Ordinal))
        {
            return new PartResult
            {
                Part = part,
                Applied = true,
                ResolvedExpression = expression,
                Error = $"\"{expression}\" has no {Placeholder} to put the roll in, so nothing was wrapped.",
            };
        }

        // Both error paths leave the combined roll untouched.
        if (context.Combined.Count == 0)
        {
            return new PartResult
            {
                Part = part,
                Applied = true,
                ResolvedExpression = expression,
                Error = "nothing came before it to wrap.",
            };
        }

        string label = string.IsNullOrWhiteSpace(part.Label) ? "Wrap" : part.Label;
        // Every occurrence of the placeholder gets the same joined expression.
        string wrapped = expression.Replace(
            Placeholder, RollExpression.Join(context.Combined), StringComparison.Ordinal);

        // Collapsed to one tagged entry, so a later wrap takes this whole result as a single
        // piece.
        context.Combined.Clear();
        context.Combined.Add($"{wrapped} {RollExpression.Tag(label)}");

        return new PartResult { Part = part, Applied = true, ResolvedExpression = expression, ContributedToCombined = true };
    }
}

/*
 * Builds the lower-case form in one left-to-right pass, deciding each underscore only from the
 * characters on either side.
 */
using System.Text;

namespace GameAccountant.Data;

/// <summary>CamelCase identifiers → snake_case (HP → hp, DamageDice → damage_dice).</summary>
public static class SnakeCase
{
    public static string Convert(string name)
    {
        var builder = new StringBuilder(name.Length + 8);
        for (var i = 0; i < name.Length; i++)
        {
            var c = name[i];
            if (char.IsUpper(c))
            {
                // A new word starts after a non-capital, or at the last capital of a run that
                // lower case follows: HTTPServer becomes http_server.
                if (i > 0 && (!char.IsUpper(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]))))
                {
                    builder.Append('_');
                }
                builder.Append(char.ToLowerInvariant(c));
            }
            else
            {
                builder.Append(c);
            }
        }
        return builder.ToString();
    }
}

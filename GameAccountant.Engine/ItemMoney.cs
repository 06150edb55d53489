using System.Globalization;

namespace GameAccountant.Engine;

/// <summary>
/// Carried money, kept in copper.
/// </summary>
public static class ItemMoney
{
    /// <summary>Copper to a silver piece.</summary>
    public const int CopperPerSilver = 10;

    /// <summary>Copper to a gold piece.</summary>
    public const int CopperPerGold = 100;

    /// <summary>The money as written: <c>10 gp 1 sp 5 cp</c>, or <c>—</c> for none.</summary>
    public static string Format(int copper)
    {
        if (copper == 0)
        {
            return "—";
        }

        // The sign is split off so the units come from the magnitude: 1015 gives 10 gp 1 sp 5 cp,
        // and -250 gives -2 gp 5 sp.
        string sign = copper < 0 ? "-" : string.Empty;
        int remaining = Math.Abs(copper);
        int gold = remaining / CopperPerGold;
        int silver = (remaining % CopperPerGold) / CopperPerSilver;
        int cp = remaining % CopperPerSilver;

        var parts = new List<string>();
        if (gold > 0)
        {
            parts.Add($"{gold} gp");
        }

        if (silver > 0)
        {
            parts.Add($"{silver} sp");
        }

        if (cp > 0)
        {
            parts.Add($"{cp} cp");
        }

        return sign + string.Join(' ', parts);
    }

    /// <summary>
    /// Reads <c>10 gp</c>, <c>10gp</c>, <c>10 gp 5 sp 2 cp</c>, or a plain <c>10</c>.
    /// </summary>
    /// <remarks>
    /// A number with no unit counts as gold. What <see cref="Format"/> writes reads straight back.
    /// </remarks>
    public static bool TryParse(string? text, out int copper)
    {
        copper = 0;
        if (string.IsNullOrWhiteSpace(text))
        {
            return false;
        }

        string trimmed = text.Trim();
        // Checked before the sign, so a lone dash reads as zero rather than failing for want of a
        // number.
        if (trimmed == "—" || trimmed == "-")
        {
            return true;
        }

        bool negative = trimmed.StartsWith('-');
        if (negative)
        {
            trimmed = trimmed[1..];
        }

        int total = 0;
        int parsed = 0;
        int i = 0;

        while (true)
        {
            // Anything that is not a digit before a number is skipped, commas and stray text
            // included.
            while (i < trimmed.Length && !char.IsAsciiDigit(trimmed[i]))
            {
                i++;
            }

            if (i >= trimmed.Length)
            {
                break;
            }

            int start = i;
            while (i < trimmed.Length && (char.IsAsciiDigit(trimmed[i])
                || ((trimmed[i] == ',' || trimmed[i] == '.') && i + 1 < trimmed.Length
                    && char.IsAsciiDigit(trimmed[i + 1]))))
            {
                i++;
            }

            // Digits with optional grouping commas and a decimal point, no sign. A number too
            // large for int fails the whole parse.
            if (!decimal.TryParse(trimmed.AsSpan(start, i - start),
                NumberStyles.AllowThousands | NumberStyles.AllowDecimalPoint,
                CultureInfo.InvariantCulture, out decimal value) || value > int.MaxValue)
            {
                return false;
            }

            while (i < trimmed.Length && char.IsWhiteSpace(trimmed[i]))
            {
                i++;
            }

            int unitStart = i;
            while (i < trimmed.Length && char.IsAsciiLetter(trimmed[i]))
            {
                i++;
            }

            string unit = trimmed[unitStart..i].ToLowerInvariant();
            // A bare number counts as gold: 10 is 1000 copper, and 10 gp 5 sp 2 cp is 1052. An
            // unknown unit fails.
            decimal step = unit switch
            {
                "gp" or "gold" or "g" or "" => value * CopperPerGold,
                "sp" or "silver" or "s" => value * CopperPerSilver,
                "cp" or "copper" or "c" => value,
                _ => -1m,
            };

            if (step < 0 || step != decimal.Truncate(step) || step > int.MaxValue)
            {
                return false;
            }

            total += (int)step;
            // A running total that wraps below zero fails the parse.
            if (total < 0)
            {
                return false;
            }

            parsed++;
        }

        // Text with no digits at all, such as gp on its own, fails.
        if (parsed == 0)
        {
            return false;
        }

        copper = negative ? -total : total;
        return true;
    }

    /// <summary>A carry as pounds: <c>35 lb</c>, or <c>—</c> for none. Fractional when it is.</summary>
    public static string FormatWeight(double pounds) =>
        pounds == 0 ? "—" : pounds.ToString("0.##", CultureInfo.InvariantCulture) + " lb";
}

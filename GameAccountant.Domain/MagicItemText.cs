using System;
using System.Collections.Generic;

namespace GameAccountant.Domain;

/// <summary>
/// The one-line summary of a magic item — rarity and category, then attunement,
/// charges and whether it is cursed.
/// </summary>
public static class MagicItemText
{
    public static string Describe(MagicItem magic)
    {
        ArgumentNullException.ThrowIfNull(magic);

        var parts = new List<string> { $"{magic.Rarity} {magic.Category}" };
        if (magic.RequiresAttunement)
        {
            // An empty condition gives plain "attunement"; otherwise the condition follows, e.g.
            // "attunement by a wizard".
            parts.Add(magic.AttunementCondition.Length == 0 ? "attunement" : $"attunement {magic.AttunementCondition}");
        }

        // Negative counts are skipped just like zero.
        if (magic.Charges > 0)
        {
            parts.Add($"{magic.Charges} charges");
        }

        if (magic.IsCursed)
        {
            parts.Add("cursed");
        }

        // Example: "Rare Weapon  ·  attunement  ·  3 charges  ·  cursed".
        return string.Join("  ·  ", parts);
    }
}

using System.Globalization;
using Dice;

namespace GameAccountant.Engine;

/// <summary>
/// An attack roll as the Dice library sees it, and what it came back as.
/// </summary>
/// <remarks>
/// <para>
/// The notation is built and then read back through the Dice library, so whether a roll
/// is a critical or a fumble is whatever the dice say. Nothing is computed separately and
/// nothing is guessed.
/// </para>
/// </remarks>
public static class AttackPipeline
{
    /// <summary>
    /// The notation for one attack.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Advantage and disadvantage ride on the library's keep operators, so the second d20 is
    /// rolled and then dropped.
    /// </para>
    /// <para>
    /// Both at once cancel to a plain roll.
    /// </para>
    /// </remarks>
    public static string Build(
        int toHitBonus, bool hasAdvantage, bool hasDisadvantage, int criticalOn = 20)
    {
        // Advantage and disadvantage together cancel, so the roll falls back to a single d20.
        if (hasAdvantage && hasDisadvantage)
        {
            hasAdvantage = false;
            hasDisadvantage = false;
        }

        var basis = hasAdvantage ? "2d20kh1" : hasDisadvantage ? "2d20kl1" : "1d20";
        // A threshold of 20 or more writes cs20. Below that the range is open: 19 gives cs>=19, so
        // both 19 and 20 flag as critical.
        var critical = criticalOn >= 20
            ? "cs20"
            : "cs>=" + criticalOn.ToString(CultureInfo.InvariantCulture);
        // The sign is written apart from the magnitude so a negative bonus reads -2, not +-2. A
        // bonus of 5 with advantage and threshold 19 gives 2d20kh1cs>=19+5.
        var sign = toHitBonus < 0 ? "-" : "+";

        return basis + critical + sign + Math.Abs(toHitBonus).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>Reads whether a rolled result was a critical or a fumble, ignoring dropped dice.</summary>
    public static (bool Critical, bool Fumble) ReadOutcome(RollResult roll)
    {
        bool critical = false;
        bool fumble = false;

        foreach (DieResult die in roll.Values)
        {
            // Only ordinary dice can flag a critical or fumble; other entries in the values are
            // passed over.
            if (die.DieType != DieType.Normal)
            {
                continue;
            }

            // Under advantage or disadvantage the discarded d20 is still in the values. Skipping
            // it keeps a dropped natural 1 from reading as a fumble.
            if ((die.Flags & DieFlags.Dropped) != 0)
            {
                continue;
            }

            critical |= (die.Flags & DieFlags.Critical) != 0;
            fumble |= (die.Flags & DieFlags.Fumble) != 0;
        }

        return (critical, fumble);
    }
}

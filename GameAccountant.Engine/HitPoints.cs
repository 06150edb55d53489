using GameAccountant.Domain;

namespace GameAccountant.Engine;

/// <summary>
/// An actor's hit points.
/// </summary>
/// <remarks>
/// <para>
/// <see cref="Actor.HpMax"/> is the written maximum and <see cref="Actor.Damage"/> is how much
/// of it has been taken off. A character's <see cref="GameCharacter.HpMaxAdjust"/> is a
/// standing correction to the maximum. So:
/// </para>
/// <list type="bullet">
///   <item><description><c>maximum = HpMax + HpMaxAdjust</c></description></item>
///   <item><description><c>current = maximum − Damage</c></description></item>
/// </list>
/// <para>
/// Temporary hit points sit above all of that and are spent before damage.
/// </para>
/// </remarks>
public static class HitPoints
{
    /// <summary>Below this much of the maximum, the character counts as hurt.</summary>
    public const double HurtBelow = 0.5;

    /// <summary>Below this much of the maximum, the character counts as critical.</summary>
    public const double CriticalBelow = 0.25;

    /// <summary>
    /// The ceiling hit points count down from: the written maximum plus the character's
    /// <see cref="GameCharacter.HpMaxAdjust"/>.
    /// </summary>
    public static int Maximum(Actor actor, GameCharacter? character = null) =>
        actor.HpMax + (character?.HpMaxAdjust ?? 0);

    /// <summary>
    /// The written figure for a maximum - the inverse of <see cref="Maximum"/>.
    /// </summary>
    public static int Written(int maximum, GameCharacter? character = null) =>
        maximum - (character?.HpMaxAdjust ?? 0);

    /// <summary>Hit points remaining: the ceiling less the damage taken, never below zero.</summary>
    public static int Current(Actor actor, GameCharacter? character = null) =>
        Math.Max(0, Maximum(actor, character) - actor.Damage);

    /// <summary>
    /// Takes damage, spending temporary hit points first.
    /// </summary>
    /// <returns>How much of it the temporary hit points absorbed.</returns>
    /// <remarks>
    /// Only a character has temporary hit points; the remainder is added to the actor's damage.
    /// </remarks>
    public static int Take(Actor actor, int amount, GameCharacter? character = null)
    {
        // Zero or negative damage changes nothing; restoring goes through Heal.
        if (amount <= 0)
        {
            return 0;
        }

        int absorbed = 0;
        // With 5 temporary and 8 damage, 5 is absorbed, temporary drops to 0 and Damage grows by
        // 3.
        if (character is not null && character.TempHp > 0)
        {
            absorbed = Math.Min(character.TempHp, amount);
            character.TempHp -= absorbed;
        }

        // Damage stops at the maximum, so hit points stop at 0 and healing counts up from there.
        actor.Damage = Math.Min(actor.Damage + amount - absorbed, Maximum(actor, character));

        return absorbed;
    }

    /// <summary>Restores hit points, capped at the maximum.</summary>
    public static void Heal(Actor actor, int amount)
    {
        if (amount > 0)
        {
            // Damage never drops below 0, which is what caps current hit points at the maximum.
            actor.Damage = Math.Max(0, actor.Damage - amount);
        }
    }

    /// <summary>Damage taken to leave the actor at <paramref name="currentHitPoints"/>.</summary>
    public static int DamageFor(Actor actor, int currentHitPoints, GameCharacter? character = null)
    {
        int maximum = Maximum(actor, character);

        // A maximum of 30 with 12 wanted gives 18. A request of 40 clamps to 30 and gives 0; -5
        // clamps to 0 and gives 30.
        return Math.Max(0, maximum - Math.Clamp(currentHitPoints, 0, maximum));
    }

    /// <summary>Whether the fraction of hit points remaining calls the character hurt.</summary>
    public static bool IsHurt(double fraction) => fraction < HurtBelow && fraction >= CriticalBelow;

    /// <summary>Whether it calls the character critical.</summary>
    public static bool IsCritical(double fraction) => fraction < CriticalBelow;
}

using GameAccountant.Domain;

namespace GameAccountant.Data;

/// <summary>
/// Turns what a sheet takes up into roll plans of the character's own, so that taking it from the sheet rolls
/// it: a weapon becomes an attack and its damage, a potion the hit points it gives back.
/// </summary>
public static class RollPlanConversion
{
    /// <summary>Gives every weapon on a sheet that has no plan yet one of its own, built as an imported sheet's
    /// weapon is: an attack on Strength (Dexterity for a ranged weapon) with the ability modifier and proficiency
    /// added, and the weapon's dice of its damage type on a hit, the modifier added and the dice doubled on a crit.
    /// Saves.</summary>
    public static void EnsureAll(GameDb db)
    {
        ArgumentNullException.ThrowIfNull(db);

        var unplanned = db.FavoredActions.Where(a => a.Kind == FavoredActionKind.RollPlan
            && a.ActionGroup == ActionGroup.MainWeapon && a.RollDefinitionId == null).ToList();
        foreach (var entry in unplanned)
        {
            // An entry named after no weapon of the library has nothing to say what it rolls, and stays as it is.
            var weapon = db.AvailableItems.FirstOrDefault(i => i.Category == ItemCategory.Weapon && i.Label == entry.Label);
            if (weapon is null) continue;

            // "1d4 Piercing": the dice, then the damage type.
            var damage = weapon.DamageText.Split(' ', 2);
            // A ranged weapon ("Martial Ranged Weapon") attacks and deals damage with Dexterity.
            var ability = weapon.Kind.Contains("Ranged", StringComparison.Ordinal) ? Ability.Dexterity : Ability.Strength;
            PlanFor(db, entry, false,
                new RollPart { Kind = RollPartKind.Attack, Label = entry.Label, Order = 10, Ability = ability, AddAbilityModifier = true, AddProficiency = true },
                WeaponDamage(new RollPart { Kind = RollPartKind.Damage, Label = "Base", Order = 20, Ability = ability, AddAbilityModifier = true },
                    damage[0], damage.ElementAtOrDefault(1) ?? string.Empty));
        }

        db.SaveChanges();
    }

    /// <summary>Gives <paramref name="entry"/> a plan of its own that rolls <paramref name="expression"/> as hit
    /// points restored; the caller saves.</summary>
    public static void Healing(GameDb db, FavoredAction entry, string expression)
    {
        ArgumentNullException.ThrowIfNull(db);
        PlanFor(db, entry, true, new RollPart { Kind = RollPartKind.Damage, Label = entry.Label, Order = 10, Expression = expression });
    }

    /// <summary>Makes <paramref name="part"/> a weapon's damage: <paramref name="dice"/> of
    /// <paramref name="type"/> (kept in lower case), landing on a hit, the dice doubled on a crit.</summary>
    public static RollPart WeaponDamage(RollPart part, string dice, string type)
    {
        part.Expression = dice;
        part.DamageType = type.Length == 0 ? null : type.ToLowerInvariant();
        part.AppliesWhen = Applicability.OnHit;
        part.CritRule = dice.Length == 0 ? CritRule.None : CritRule.DoubleDice;
        return part;
    }

    /// <summary>A plan named and grouped as <paramref name="entry"/> is, owned by its character, holding
    /// <paramref name="parts"/> and restoring hit points when <paramref name="restores"/> says so; the entry now
    /// points at it.</summary>
    private static void PlanFor(GameDb db, FavoredAction entry, bool restores, params RollPart[] parts)
    {
        var plan = db.RollDefinitions.Add(new RollDefinition
        {
            Id = Guid.CreateVersion7(), ActorId = entry.ActorId, Label = entry.Label, Group = entry.ActionGroup, Restores = restores,
        }).Entity;
        foreach (var part in parts)
        {
            part.Id = Guid.CreateVersion7();
            part.RollDefinitionId = plan.Id;
        }

        db.RollParts.AddRange(parts);
        entry.RollDefinitionId = plan.Id;
    }
}

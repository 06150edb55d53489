using GameAccountant.Domain;
using GameAccountant.Domain.Enums;

namespace GameAccountant.Data.SeedData;

/// <summary>
/// Default monster stat blocks for 5e SRD.
/// Monsters are the most common combatants for Quick Fight.
/// </summary>
public static partial class MonsterSeedData
{
    /// <summary>
    /// The whole catalogue as one static array, in the order the entries are written. The banner
    /// comments only group entries for reading; nothing here sorts or filters by CR, so any code
    /// that needs CR order or a CR band has to do that itself. The array field is readonly, but
    /// that only stops the field from being pointed at a different array. Entries can still be
    /// replaced by index, and each Monster can still be changed, subject to what its own members
    /// allow. Every entry has ProficiencyBonus = 2, which is the 5e value for every CR from 0 to 4.
    /// An entry added above that range would need a different value. Every entry also has
    /// AttackType = AttackType.Melee and exactly one weapon, because each stat block carries only a
    /// single standard attack.
    /// </summary>
    public static readonly Monster[] All =
    [
        // ═══════════════════════════════════════
        // CR 1/8 - 1/4 — Easy encounters
        // ═══════════════════════════════════════
        new()
        {
            Name = "Bandit",
            CR = 0.125,
            Strength = 11, Dexterity = 12, Constitution = 12,
            Intelligence = 10, Wisdom = 10, Charisma = 10,
            HP = 11, HitDie = "2d8", Speed = 30, AC = 12,
            WeaponName = "Scimitar", DamageDice = "1d6", DamageType = DamageType.Slashing,
            DamageBonus = 1, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Cultist",
            CR = 0.125,
            Strength = 11, Dexterity = 12, Constitution = 10,
            Intelligence = 10, Wisdom = 11, Charisma = 10,
            HP = 9, HitDie = "2d8", Speed = 30, AC = 12,
            WeaponName = "Scimitar", DamageDice = "1d6", DamageType = DamageType.Slashing,
            DamageBonus = 1, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Giant Rat",
            CR = 0.125,
            Strength = 7, Dexterity = 15, Constitution = 11,
            Intelligence = 2, Wisdom = 10, Charisma = 4,
            HP = 7, HitDie = "2d4", Speed = 30, AC = 12,
            WeaponName = "Bite", DamageDice = "1d4", DamageType = DamageType.Piercing,
            DamageBonus = 2, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Skeleton",
            CR = 0.25,
            Strength = 10, Dexterity = 14, Constitution = 15,
            Intelligence = 6, Wisdom = 8, Charisma = 5,
            HP = 13, HitDie = "2d8", Speed = 30, AC = 13,
            WeaponName = "Shortsword", DamageDice = "1d6", DamageType = DamageType.Piercing,
            DamageBonus = 2, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Zombie",
            CR = 0.25,
            Strength = 13, Dexterity = 6, Constitution = 16,
            Intelligence = 3, Wisdom = 6, Charisma = 5,
            HP = 22, HitDie = "3d8", Speed = 20, AC = 8,
            WeaponName = "Slam", DamageDice = "1d6", DamageType = DamageType.Bludgeoning,
            DamageBonus = 1, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },

        // ═══════════════════════════════════════
        // CR 1/2 — Medium encounters
        // ═══════════════════════════════════════
        new()
        {
            Name = "Brigand",
            CR = 0.5,
            Strength = 13, Dexterity = 11, Constitution = 12,
            Intelligence = 8, Wisdom = 8, Charisma = 8,
            HP = 25, HitDie = "3d8", Speed = 30, AC = 13,
            WeaponName = "Shortsword", DamageDice = "1d6", DamageType = DamageType.Piercing,
            DamageBonus = 1, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Giant Spider",
            CR = 1,
            Strength = 14, Dexterity = 16, Constitution = 12,
            Intelligence = 2, Wisdom = 11, Charisma = 4,
            HP = 26, HitDie = "4d10", Speed = 30, AC = 14,
            WeaponName = "Bite", DamageDice = "1d6", DamageType = DamageType.Piercing,
            DamageBonus = 3, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Goblin",
            CR = 0.25,
            Strength = 8, Dexterity = 14, Constitution = 10,
            Intelligence = 10, Wisdom = 8, Charisma = 8,
            HP = 7, HitDie = "2d6", Speed = 30, AC = 15,
            WeaponName = "Shortsword", DamageDice = "1d6", DamageType = DamageType.Piercing,
            DamageBonus = 2, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Hobgoblin",
            CR = 0.5,
            Strength = 13, Dexterity = 12, Constitution = 12,
            Intelligence = 10, Wisdom = 10, Charisma = 9,
            HP = 11, HitDie = "2d8", Speed = 30, AC = 18,
            WeaponName = "Longsword", DamageDice = "1d8", DamageType = DamageType.Slashing,
            DamageBonus = 1, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Orc",
            CR = 0.5,
            Strength = 16, Dexterity = 12, Constitution = 16,
            Intelligence = 7, Wisdom = 11, Charisma = 10,
            HP = 15, HitDie = "2d8", Speed = 30, AC = 13,
            WeaponName = "Greataxe", DamageDice = "1d12", DamageType = DamageType.Slashing,
            DamageBonus = 3, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Shadow",
            CR = 0.5,
            Strength = 6, Dexterity = 14, Constitution = 13,
            Intelligence = 6, Wisdom = 10, Charisma = 8,
            HP = 16, HitDie = "3d8", Speed = 40, AC = 12,
            WeaponName = "Strength Drain", DamageDice = "2d6", DamageType = DamageType.Necrotic,
            DamageBonus = 2, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Spy",
            CR = 0.125,
            Strength = 10, Dexterity = 15, Constitution = 10,
            Intelligence = 12, Wisdom = 14, Charisma = 16,
            HP = 16, HitDie = "3d8", Speed = 30, AC = 12,
            WeaponName = "Rapier", DamageDice = "1d8", DamageType = DamageType.Piercing,
            DamageBonus = 3, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Tribal Warrior",
            CR = 0.125,
            Strength = 13, Dexterity = 11, Constitution = 12,
            Intelligence = 8, Wisdom = 11, Charisma = 8,
            HP = 11, HitDie = "2d8", Speed = 30, AC = 12,
            WeaponName = "Spear", DamageDice = "1d6", DamageType = DamageType.Piercing,
            DamageBonus = 1, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Warhorse",
            CR = 0.5,
            Strength = 18, Dexterity = 12, Constitution = 13,
            Intelligence = 3, Wisdom = 12, Charisma = 7,
            HP = 19, HitDie = "3d10", Speed = 60, AC = 11,
            WeaponName = "Hooves", DamageDice = "1d6", DamageType = DamageType.Bludgeoning,
            DamageBonus = 4, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Wolf",
            CR = 0.25,
            Strength = 13, Dexterity = 15, Constitution = 13,
            Intelligence = 3, Wisdom = 12, Charisma = 6,
            HP = 11, HitDie = "2d8", Speed = 40, AC = 13,
            WeaponName = "Bite", DamageDice = "2d4", DamageType = DamageType.Piercing,
            DamageBonus = 2, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Commoner",
            CR = 0,
            Strength = 12, Dexterity = 14, Constitution = 12,
            Intelligence = 10, Wisdom = 10, Charisma = 10,
            HP = 8, HitDie = "2d4", Speed = 30, AC = 10,
            WeaponName = "Unarmed Strike", DamageDice = "1d4", DamageType = DamageType.Bludgeoning,
            DamageBonus = 1, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Scout",
            CR = 0.5,
            Strength = 11, Dexterity = 15, Constitution = 12,
            Intelligence = 11, Wisdom = 13, Charisma = 11,
            HP = 16, HitDie = "3d8", Speed = 30, AC = 13,
            WeaponName = "Shortsword", DamageDice = "1d6", DamageType = DamageType.Piercing,
            DamageBonus = 2, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Thug",
            CR = 0.5,
            Strength = 15, Dexterity = 11, Constitution = 14,
            Intelligence = 10, Wisdom = 10, Charisma = 11,
            HP = 32, HitDie = "5d8", Speed = 30, AC = 11,
            WeaponName = "Mace", DamageDice = "1d6", DamageType = DamageType.Bludgeoning,
            DamageBonus = 2, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Mastiff",
            CR = 0.0,
            Strength = 13, Dexterity = 14, Constitution = 12,
            Intelligence = 3, Wisdom = 12, Charisma = 7,
            HP = 5, HitDie = "1d8", Speed = 40, AC = 12,
            WeaponName = "Bite", DamageDice = "1d6", DamageType = DamageType.Piercing,
            DamageBonus = 1, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Panther",
            CR = 0.25,
            Strength = 14, Dexterity = 15, Constitution = 10,
            Intelligence = 3, Wisdom = 14, Charisma = 7,
            HP = 13, HitDie = "3d8", Speed = 40, AC = 12,
            WeaponName = "Bite", DamageDice = "1d6", DamageType = DamageType.Piercing,
            DamageBonus = 2, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
        new()
        {
            Name = "Swarm of Insects",
            CR = 0.25,
            Strength = 3, Dexterity = 13, Constitution = 10,
            Intelligence = 1, Wisdom = 7, Charisma = 1,
            HP = 22, HitDie = "5d8", Speed = 20, AC = 11,
            WeaponName = "Swarm", DamageDice = "2d4", DamageType = DamageType.Piercing,
            DamageBonus = 1, AttackType = AttackType.Melee, ProficiencyBonus = 2
        },
    ];
}

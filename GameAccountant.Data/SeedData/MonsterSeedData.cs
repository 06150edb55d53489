/*
 * Holds a fixed catalogue of monster stat blocks as one static array, built when the class is
 * first touched. Each entry gets a hard-coded Guid Id and a CreatureTypeId copied from one of
 * three private Guid fields, so the same values come out on every run. Entries repeat the type
 * field instead of the literal. Entries set label, challenge rating, initiative bonus, hit points
 * and armour class, plus Size on a few. Unset members keep whatever Monster gives them by default.
 * Callers read the array directly, and nothing here queries or validates it.
 */
using GameAccountant.Domain;

namespace GameAccountant.Data.SeedData;

/// <summary>
/// Default monster stat blocks for 5e SRD.
/// Monsters are the most common combatants for Quick Fight.
/// </summary>
public static partial class MonsterSeedData
{
    // The seeded creature types (GameDb: b5…01 Aberration … b5…0e Undead) these entries use.
    private static readonly Guid Beast = Guid.Parse("b5000000-0000-0000-0000-000000000002");
    /// <summary>
    /// These fields are static readonly and written above All, so their initializers run first in
    /// text order, and each is parsed before the array copies it. If All were moved above them,
    /// every CreatureTypeId would copy the field's default, unset Guid. Changing one of these
    /// values repoints every entry that uses it.
    /// </summary>
    private static readonly Guid Humanoid = Guid.Parse("b5000000-0000-0000-0000-00000000000a");
    /// <summary>
    /// Undead feeds three entries: Skeleton, Zombie and Shadow. An entry of any other creature type
    /// needs either a new field here or its own literal Guid.
    /// </summary>
    private static readonly Guid Undead = Guid.Parse("b5000000-0000-0000-0000-00000000000e");

    /// <summary>
    /// The whole catalogue as one static array, in the order the entries are written. The banner
    /// comments only group entries for reading; nothing here sorts or filters by CR, so any code
    /// that needs CR order or a CR band has to do that itself. The array field is readonly, but
    /// that only stops the field from being pointed at a different array. Entries can still be
    /// replaced by index, and each Monster can still be changed, subject to what its own members
    /// allow.
    /// </summary>
    public static readonly Monster[] All =
    [
        // ═══════════════════════════════════════
        // CR 1/8 - 1/4 — Easy encounters
        // ═══════════════════════════════════════
        new()
        {
            // The last group of each Id counts up in hexadecimal, from 01 to 15 across the array,
            // so the next entry would take 16 to stay distinct. Every Guid.Parse runs during type
            // initialization, so a malformed string fails on first access to the class, not at
            // this entry. ChallengeRating is text, so an ordinal sort misorders fractions. For
            // example, "1/2" < "1/4" < "1/8" because '2' < '4' < '8', which is the reverse of
            // their values, and "1" sorts before "1/2". InitiativeBonus may be negative, as
            // Zombie's -2 shows.
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000001"), CreatureTypeId = Humanoid,
            Label = "Bandit",
            ChallengeRating = "1/8",
            InitiativeBonus = 1,
            HpMax = 11, Ac = 12
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000002"), CreatureTypeId = Humanoid,
            Label = "Cultist",
            ChallengeRating = "1/8",
            InitiativeBonus = 1,
            HpMax = 9, Ac = 12
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000003"), CreatureTypeId = Beast, Size = MonsterSize.Small,
            Label = "Giant Rat",
            ChallengeRating = "1/8",
            InitiativeBonus = 2,
            HpMax = 7, Ac = 12
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000004"), CreatureTypeId = Undead,
            Label = "Skeleton",
            ChallengeRating = "1/4",
            InitiativeBonus = 2,
            HpMax = 13, Ac = 13
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000005"), CreatureTypeId = Undead,
            Label = "Zombie",
            ChallengeRating = "1/4",
            InitiativeBonus = -2,
            HpMax = 22, Ac = 8
        },

        // ═══════════════════════════════════════
        // CR 1/2 — Medium encounters
        // ═══════════════════════════════════════
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000006"), CreatureTypeId = Humanoid,
            Label = "Brigand",
            ChallengeRating = "1/2",
            InitiativeBonus = 0,
            HpMax = 25, Ac = 13
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000007"), CreatureTypeId = Beast, Size = MonsterSize.Large,
            Label = "Giant Spider",
            ChallengeRating = "1",
            InitiativeBonus = 3,
            HpMax = 26, Ac = 14
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000008"), CreatureTypeId = Humanoid, Size = MonsterSize.Small,
            Label = "Goblin",
            ChallengeRating = "1/4",
            InitiativeBonus = 2,
            HpMax = 7, Ac = 15
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000009"), CreatureTypeId = Humanoid,
            Label = "Hobgoblin",
            ChallengeRating = "1/2",
            InitiativeBonus = 1,
            HpMax = 11, Ac = 18
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-00000000000a"), CreatureTypeId = Humanoid,
            Label = "Orc",
            ChallengeRating = "1/2",
            InitiativeBonus = 1,
            HpMax = 15, Ac = 13
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-00000000000b"), CreatureTypeId = Undead,
            Label = "Shadow",
            ChallengeRating = "1/2",
            InitiativeBonus = 2,
            HpMax = 16, Ac = 12
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-00000000000c"), CreatureTypeId = Humanoid,
            Label = "Spy",
            ChallengeRating = "1/8",
            InitiativeBonus = 2,
            HpMax = 16, Ac = 12
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-00000000000d"), CreatureTypeId = Humanoid,
            Label = "Tribal Warrior",
            ChallengeRating = "1/8",
            InitiativeBonus = 0,
            HpMax = 11, Ac = 12
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-00000000000e"), CreatureTypeId = Beast, Size = MonsterSize.Large,
            Label = "Warhorse",
            ChallengeRating = "1/2",
            InitiativeBonus = 1,
            HpMax = 19, Ac = 11
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-00000000000f"), CreatureTypeId = Beast,
            Label = "Wolf",
            ChallengeRating = "1/4",
            InitiativeBonus = 2,
            HpMax = 11, Ac = 13
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000010"), CreatureTypeId = Humanoid,
            Label = "Commoner",
            ChallengeRating = "0",
            InitiativeBonus = 2,
            HpMax = 8, Ac = 10
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000011"), CreatureTypeId = Humanoid,
            Label = "Scout",
            ChallengeRating = "1/2",
            InitiativeBonus = 2,
            HpMax = 16, Ac = 13
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000012"), CreatureTypeId = Humanoid,
            Label = "Thug",
            ChallengeRating = "1/2",
            InitiativeBonus = 0,
            HpMax = 32, Ac = 11
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000013"), CreatureTypeId = Beast,
            Label = "Mastiff",
            ChallengeRating = "0",
            InitiativeBonus = 2,
            HpMax = 5, Ac = 12
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000014"), CreatureTypeId = Beast,
            Label = "Panther",
            ChallengeRating = "1/4",
            InitiativeBonus = 2,
            HpMax = 13, Ac = 12
        },
        new()
        {
            Id = Guid.Parse("f0000000-0000-0000-0000-000000000015"), CreatureTypeId = Beast,
            Label = "Swarm of Insects",
            ChallengeRating = "1/4",
            InitiativeBonus = 1,
            HpMax = 22, Ac = 11
        },
    ];
}

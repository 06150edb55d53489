using GameAccountant.Domain;

namespace GameAccountant.Data.SeedData;

/// <summary>
/// Fixed starter spells preloaded so players can add them to character sheets without creating them
/// first.
/// </summary>
public static class SpellSeedData
{
    /// <summary>
    /// A static readonly field, so the array reference cannot be replaced, but its elements and
    /// each Spell's properties can still be changed at runtime.
    /// </summary>
    public static readonly Spell[] All =
    [
        // Destruction (Novice)
        new Spell { Id = Guid.Parse("f2000000-0000-0000-0000-000000000001"), Label = "Flames",                School = "Destruction", Level = 0,
                    SummaryMd = "Fire damage on touch" },
        new Spell { Id = Guid.Parse("f2000000-0000-0000-0000-000000000002"), Label = "Sparks",                School = "Destruction", Level = 0,
                    SummaryMd = "Shock damage on touch" },
        new Spell { Id = Guid.Parse("f2000000-0000-0000-0000-000000000003"), Label = "Frostbite",             School = "Destruction", Level = 0,
                    SummaryMd = "Frost damage on touch" },

        // Destruction (Apprentice)
        new Spell { Id = Guid.Parse("f2000000-0000-0000-0000-000000000004"), Label = "Firebolt",              School = "Destruction", Level = 1,
                    SummaryMd = "Fire damage ranged 60 ft" },
        new Spell { Id = Guid.Parse("f2000000-0000-0000-0000-000000000005"), Label = "Lightning Bolt",        School = "Destruction", Level = 1,
                    SummaryMd = "Shock damage ranged 60 ft" },
        new Spell { Id = Guid.Parse("f2000000-0000-0000-0000-000000000006"), Label = "Ice Spike",             School = "Destruction", Level = 1,
                    SummaryMd = "Frost damage ranged 60 ft" },

        // Restoration (Novice)
        new Spell { Id = Guid.Parse("f2000000-0000-0000-0000-000000000007"), Label = "Healing",               School = "Restoration",  Level = 0,
                    SummaryMd = "Restore 5 HP" },

        // Restoration (Apprentice)
        new Spell { Id = Guid.Parse("f2000000-0000-0000-0000-000000000008"), Label = "Healing Hand",          School = "Restoration",  Level = 1,
                    SummaryMd = "Restore 15 HP on touch" },
    ];
}

using GameAccountant.Domain;

namespace GameAccountant.Data.SeedData;

/// <summary>
/// Fixed starter spells preloaded so players can add them to character sheets without creating them
/// first. Every entry sets IsCustomCreated to false, which is what sets these apart from spells a
/// player makes.
/// </summary>
public static class SpellSeedData
{
    /// <summary>
    /// A static readonly field, so the array reference cannot be replaced, but its elements and
    /// each Spell's properties can still be changed at runtime. Within each school, costs rise with
    /// tier: Destruction goes from 14 to 28, and Restoration from 14 to 32.
    /// </summary>
    public static readonly Spell[] All =
    [
        // Destruction (Novice)
        new Spell { Name = "Flames",                School = MagicSchool.Destruction, SkillLevel = SpellSkillLevel.Novice,
                    Cost = 14, Effect = "Fire damage on touch",       IsCustomCreated = false },
        new Spell { Name = "Sparks",                School = MagicSchool.Destruction, SkillLevel = SpellSkillLevel.Novice,
                    Cost = 14, Effect = "Shock damage on touch",      IsCustomCreated = false },
        new Spell { Name = "Frostbite",             School = MagicSchool.Destruction, SkillLevel = SpellSkillLevel.Novice,
                    Cost = 14, Effect = "Frost damage on touch",      IsCustomCreated = false },

        // Destruction (Apprentice)
        new Spell { Name = "Firebolt",              School = MagicSchool.Destruction, SkillLevel = SpellSkillLevel.Apprentice,
                    Cost = 28, Effect = "Fire damage ranged 60 ft",   IsCustomCreated = false },
        new Spell { Name = "Lightning Bolt",        School = MagicSchool.Destruction, SkillLevel = SpellSkillLevel.Apprentice,
                    Cost = 28, Effect = "Shock damage ranged 60 ft",  IsCustomCreated = false },
        new Spell { Name = "Ice Spike",             School = MagicSchool.Destruction, SkillLevel = SpellSkillLevel.Apprentice,
                    Cost = 28, Effect = "Frost damage ranged 60 ft",  IsCustomCreated = false },

        // Restoration (Novice)
        new Spell { Name = "Healing",               School = MagicSchool.Restoration,  SkillLevel = SpellSkillLevel.Novice,
                    Cost = 14, Effect = "Restore 5 HP",               IsCustomCreated = false },

        // Restoration (Apprentice)
        new Spell { Name = "Healing Hand",          School = MagicSchool.Restoration,  SkillLevel = SpellSkillLevel.Apprentice,
                    Cost = 32, Effect = "Restore 15 HP on touch",     IsCustomCreated = false },
    ];
}

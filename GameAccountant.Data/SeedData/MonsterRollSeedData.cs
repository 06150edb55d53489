using GameAccountant.Domain;

namespace GameAccountant.Data.SeedData
{
    /// <summary>
    /// A predefined multipart 2d20 roll for testing character and monster generation from within the app.
    /// Part A: character the player will be paired with.
    /// Part B: monster / encounter response (e.g. attitude, meter of interaction, result).
    /// </summary>
    public static partial class MonsterRollSeedData
    {
        public static readonly RollDefinition[] Definitions =
        [
            new RollDefinition
            {
                // Both parts below point at this Id through RollDefinitionId, so renaming it means
                // changing those references in the same edit.
                Id = Guid.Parse("f3000000-0000-0000-0000-000000000001"),
                Label = "Monster Encounter (2d20)",
                Description = "Two-part 2d20 roll: Part A generates the character you meet (class, origin, affiliation). Part B generates the monster response (likelihood, attitude, meter of interaction, result). Use this to generate character and monster from within this app."
            }
        ];

        /// <summary>
        /// Each part's RollDefinitionId must match a definition Id in Definitions.
        /// </summary>
        public static readonly RollPart[] Parts =
        [
            new RollPart
            {
                // Part Ids are fixed Guids rather than generated values, so each seeded part
                // keeps the same key. Order 0 and 1 put character before monster response.
                Id = Guid.Parse("f4000000-0000-0000-0000-000000000001"),
                RollDefinitionId = Guid.Parse("f3000000-0000-0000-0000-000000000001"),
                Label = "Character: By Class",
                Expression = "1d20",
                Order = 0
            },
            new RollPart
            {
                Id = Guid.Parse("f4000000-0000-0000-0000-000000000002"),
                RollDefinitionId = Guid.Parse("f3000000-0000-0000-0000-000000000001"),
                Label = "The Monster Response",
                Expression = "1d20",
                Order = 1
            }
        ];
    }
}

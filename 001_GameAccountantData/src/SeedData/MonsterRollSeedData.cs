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
                Id = "monster-encounter-2d20",
                Name = "Monster Encounter (2d20)",
                Slug = "monster-encounter",
                DiceExpression = "2d20",
                Description = "Two-part 2d20 roll: Part A generates the character you meet (class, origin, affiliation). Part B generates the monster response (likelihood, attitude, meter of interaction, result). Use this to generate character and monster from within this app.",
                IsSeedData = true
            }
        ];

        /// <summary>
        /// Each part's RollDefinitionId must match a definition Id in Definitions.
        /// </summary>
        public static readonly RollPart[] Parts =
        [
            new RollPart
            {
                // Part Ids are fixed strings rather than generated values, so each seeded part
                // keeps the same key. DisplayOrder 0 and 1 put character before monster response,
                // and both parts are required with no conditions.
                Id = "part-a-char-monster",
                RollDefinitionId = "monster-encounter-2d20",
                Name = "Character: By Class",
                Identifier = "A",
                DiceExpression = "1d20",
                DisplayOrder = 0,
                IsRequired = true,
                Conditions = null
            },
            new RollPart
            {
                Id = "part-b-monster",
                RollDefinitionId = "monster-encounter-2d20",
                Name = "The Monster Response",
                Identifier = "B",
                DiceExpression = "2d20",
                DisplayOrder = 1,
                IsRequired = true,
                Conditions = null
            }
        ];
    }
}

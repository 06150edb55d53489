using GameAccountant.Domain;

namespace GameAccountant.Data.SeedData;

/// <summary>
/// Monster stat blocks of the Open5e corpus, under the Open5e baseline campaign and ruleset.
/// </summary>
public static partial class Open5eMonsterSeedData
{
    // The seeded creature types and alignments (GameDb: b5… and b6…, by list position) these entries use.
    private static readonly Guid Giant = Guid.Parse("b5000000-0000-0000-0000-000000000009");
    private static readonly Guid Humanoid = Guid.Parse("b5000000-0000-0000-0000-00000000000a");
    private static readonly Guid Monstrosity = Guid.Parse("b5000000-0000-0000-0000-00000000000b");
    private static readonly Guid Undead = Guid.Parse("b5000000-0000-0000-0000-00000000000e");
    private static readonly Guid LawfulEvil = Guid.Parse("b6000000-0000-0000-0000-000000000007");
    private static readonly Guid ChaoticEvil = Guid.Parse("b6000000-0000-0000-0000-000000000009");
    private static readonly Guid Unaligned = Guid.Parse("b6000000-0000-0000-0000-00000000000a");

    /// <summary>
    /// Unlike the SRD corpus these are not stamped on seeding: every entry carries its own campaign and
    /// ruleset, and all must share the campaign, because the label check is scoped to the first entry's.
    /// Every Id starts f1000000 and ends in a running hex number; a new entry takes a fresh one.
    /// </summary>
    public static readonly Monster[] All =
    [
        new()
        {
            Id = Guid.Parse("f1000000-0000-0000-0000-000000000001"), CampaignId = Campaign.Open5eId, RulesetId = Ruleset.Open5eId,
            Label = "Kobold", CreatureTypeId = Humanoid, Size = MonsterSize.Small, AlignmentId = LawfulEvil,
            ChallengeRating = "1/8", Ac = 12, InitiativeBonus = 2, HpMax = 5
        },
        new()
        {
            Id = Guid.Parse("f1000000-0000-0000-0000-000000000002"), CampaignId = Campaign.Open5eId, RulesetId = Ruleset.Open5eId,
            Label = "Gnoll", CreatureTypeId = Humanoid, AlignmentId = ChaoticEvil,
            ChallengeRating = "1/2", Ac = 15, InitiativeBonus = 1, HpMax = 22
        },
        new()
        {
            Id = Guid.Parse("f1000000-0000-0000-0000-000000000003"), CampaignId = Campaign.Open5eId, RulesetId = Ruleset.Open5eId,
            Label = "Ghoul", CreatureTypeId = Undead, AlignmentId = ChaoticEvil,
            ChallengeRating = "1", Ac = 12, InitiativeBonus = 2, HpMax = 22
        },
        new()
        {
            Id = Guid.Parse("f1000000-0000-0000-0000-000000000004"), CampaignId = Campaign.Open5eId, RulesetId = Ruleset.Open5eId,
            Label = "Ogre", CreatureTypeId = Giant, Size = MonsterSize.Large, AlignmentId = ChaoticEvil,
            ChallengeRating = "2", Ac = 11, InitiativeBonus = -1, HpMax = 59
        },
        new()
        {
            Id = Guid.Parse("f1000000-0000-0000-0000-000000000005"), CampaignId = Campaign.Open5eId, RulesetId = Ruleset.Open5eId,
            Label = "Owlbear", CreatureTypeId = Monstrosity, Size = MonsterSize.Large, AlignmentId = Unaligned,
            ChallengeRating = "3", Ac = 13, InitiativeBonus = 1, HpMax = 59
        },
    ];
}

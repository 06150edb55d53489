/*
 * Defines a fixed list of everyday adventuring gear, two tools and two kinds of ammunition as
 * AvailableItem records, all tied to Campaign.SrdId and each with a hard-coded Guid. EnsureAll
 * goes through this list before Srd52 when it decides which seed rows to insert. SortOntoShelves
 * reads the list's Category and Kind values to fill in stored rows whose Category is empty.
 */
namespace GameAccountant.Data.SeedData;

using GameAccountant.Domain;

public static partial class ItemSeedData
{
    /// <summary>
    /// Each entry's Guid starts with a0 and ends in a running hex suffix from 01 to 1f. The other
    /// seed arrays use prefixes a1 to aa. Ids must stay unique across All, Srd52 and
    /// MagicItemSeedData.Items, because SortOntoShelves builds a dictionary keyed by Id and
    /// ToDictionary throws on a duplicate key. EnsureAll passes these exact instances to DbSet.Add,
    /// so the context tracks the static objects themselves. CostCopper is a whole number of copper,
    /// for example 1 for a Candle and 5000 for a Potion of Healing. Weight accepts fractions such
    /// as 0.25 for a Piton. Only the two Tool entries set Kind.
    /// </summary>
    public static readonly AvailableItem[] All =
    {
        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Backpack",
            Description = "Holds a cubic foot of gear, or thirty pounds of it, and leaves your hands free.",
            Weight = 5, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000002"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Bedroll",
            Description = "Sleeping rough is bearable with one and miserable without.",
            Weight = 7, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000003"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Blanket",
            Description = "Wool, warm, and the first thing anyone regrets leaving behind.",
            Weight = 3, CostCopper = 50 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000004"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Caltrops",
            Description = "A bag of them covers a five-foot square and punishes anyone who walks through it.",
            Weight = 2, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000005"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Candle",
            Description = "Dim light for an hour, and no use at all in a wind.",
            Weight = 0, CostCopper = 1 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000006"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Chain",
            Description = "Ten feet of it, strong enough to matter and heavy enough to notice.",
            Weight = 10, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000007"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Crowbar",
            Description = "Advantage on Strength checks where leverage is what is missing.",
            Weight = 5, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000008"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Grappling Hook",
            Description = "For getting up something, or across it.",
            Weight = 4, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000009"), CampaignId = Campaign.SrdId,
            Category = "Tool", Kind = "Kit", Label = "Healer's Kit",
            Description = "Ten uses. Stabilises a dying creature with no check at all.",
            Weight = 3, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000000a"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Hammer",
            Description = "For pitons, tent pegs, and things that will not sit still.",
            Weight = 3, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000000b"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Ink",
            Description = "A one-ounce bottle, black.",
            Weight = 0, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000000c"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Lantern, Hooded",
            Description = "Bright light out to thirty feet, and the hood turns it down to a glow without putting it out.",
            Weight = 2, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000000d"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Lock",
            Description = "Opening it without the key wants thieves' tools and a good roll.",
            Weight = 1, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000000e"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Mirror, Steel",
            Description = "For looking round corners, signalling, and not meeting anything's eye directly.",
            Weight = 0.5, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000000f"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Oil",
            Description = "A flask. Burns, and makes a floor treacherous.",
            Weight = 1, CostCopper = 10 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000010"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Piton",
            Description = "Driven into rock, it holds a rope.",
            Weight = 0.25, CostCopper = 5 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000011"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Pole",
            Description = "Ten feet of it. Worth more than a sword in the right corridor.",
            Weight = 7, CostCopper = 5 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000012"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Potion of Healing",
            Description = "Drink it and recover 2d4 + 2 hit points.",
            Weight = 0.5, CostCopper = 5000 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000013"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Rations",
            Description = "A day's dry food for one person.",
            Weight = 2, CostCopper = 50 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000014"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Rope, Hempen",
            Description = "Fifty feet. Can be burst by a DC 17 Strength check.",
            Weight = 10, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000015"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Rope, Silk",
            Description = "Fifty feet, and a quarter the weight of hemp.",
            Weight = 5, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000016"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Sack",
            Description = "Holds a cubic foot, or thirty pounds, and nothing about it is clever.",
            Weight = 0.5, CostCopper = 1 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000017"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Shovel",
            Description = "For digging, and for the questions digging raises.",
            Weight = 5, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000018"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Tent",
            Description = "Two-person, and worth carrying if the weather turns.",
            Weight = 20, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-000000000019"), CampaignId = Campaign.SrdId,
            Category = "Tool", Kind = "Tools", Label = "Thieves' Tools",
            Description = "Picks and probes. Proficiency with them applies to locks and traps.",
            Weight = 1, CostCopper = 2500 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000001a"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Tinderbox",
            Description = "Flint, steel and tinder. Lighting anything else takes a minute.",
            Weight = 1, CostCopper = 50 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000001b"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Torch",
            Description = "Bright light out to twenty feet for an hour, and a club that is on fire.",
            Weight = 1, CostCopper = 1 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000001c"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Waterskin",
            Description = "Holds four pints. Full, it is the weight given here.",
            Weight = 5, CostCopper = 20 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000001d"), CampaignId = Campaign.SrdId,
            Category = "Adventuring Gear", Label = "Whetstone",
            Description = "Keeps an edge on what has been used all week.",
            Weight = 1, CostCopper = 1 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000001e"), CampaignId = Campaign.SrdId,
            Category = "Ammunition", Label = "Bolts",
            Description = "A case of twenty, for a crossbow.",
            Weight = 1.5, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a0000000-0000-0000-0000-00000000001f"), CampaignId = Campaign.SrdId,
            Category = "Ammunition", Label = "Arrows",
            Description = "A quiver of twenty.",
            Weight = 1, CostCopper = 100 },
    };
}

/*
 * Defines a second, larger catalogue of AvailableItem seed records for Campaign.SrdId. It covers
 * weapons, armor, tools, gear, ammunition, packs, spellcasting foci, mounts and tack, vehicles and
 * poison, and the first byte of each Guid marks the group. Weapon entries carry free-text damage,
 * properties and mastery fields, and armor entries carry armor-class text plus optional strength
 * and stealth fields. EnsureAll appends this array after All, so an entry here is inserted only if
 * no earlier entry or live row already holds its label. SortOntoShelves also uses these entries as
 * the source of Category and Kind.
 */
namespace GameAccountant.Data.SeedData;

using GameAccountant.Domain;

public static partial class ItemSeedData
{
    /// <summary>
    /// The prefix ranges are: a1 weapons, a2 armor, a3 tools, a4 gear, a5 ammunition, a6 packs, a7
    /// foci, a8 mounts and tack, a9 vehicles, aa poison. Guid.Parse reads each suffix as hex, so
    /// after 09 the suffixes jump straight to 10, and values 0a to 0f are never used. A new entry
    /// only needs a Guid that no other seed array uses. Text fields such as ArmorClassText ("14 +
    /// Dex modifier (max 2)") and DamageText are stored as written and never parsed here. Entries
    /// that omit Weight, Kind or Description keep AvailableItem's defaults for those members.
    /// </summary>
    public static readonly AvailableItem[] Srd52 =
    {
        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Label = "Battleaxe", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 4, CostCopper = 1000,
            DamageText = "1d8 Slashing", PropertiesText = "Versatile (1d10)",
            MasteryName = "Topple" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000002"), CampaignId = Campaign.SrdId,
            Label = "Blowgun", Category = "Weapon", Kind = "Martial Ranged Weapon",
            Weight = 1, CostCopper = 1000,
            DamageText = "1 Piercing", PropertiesText = "Ammunition (Range 25/100; Needle), Loading",
            MasteryName = "Vex" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000003"), CampaignId = Campaign.SrdId,
            Label = "Club", Category = "Weapon", Kind = "Simple Melee Weapon",
            Weight = 2, CostCopper = 10,
            DamageText = "1d4 Bludgeoning", PropertiesText = "Light",
            MasteryName = "Slow" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000004"), CampaignId = Campaign.SrdId,
            Label = "Dagger", Category = "Weapon", Kind = "Simple Melee Weapon",
            Weight = 1, CostCopper = 200,
            DamageText = "1d4 Piercing", PropertiesText = "Finesse, Light, Thrown (Range 20/60)",
            MasteryName = "Nick" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000005"), CampaignId = Campaign.SrdId,
            Label = "Dart", Category = "Weapon", Kind = "Simple Ranged Weapon",
            Weight = 1, CostCopper = 5,
            DamageText = "1d4 Piercing", PropertiesText = "Finesse, Thrown (Range 20/60)",
            MasteryName = "Vex" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000006"), CampaignId = Campaign.SrdId,
            Label = "Flail", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 2, CostCopper = 1000,
            DamageText = "1d8 Bludgeoning",
            MasteryName = "Sap" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000007"), CampaignId = Campaign.SrdId,
            Label = "Glaive", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 6, CostCopper = 2000,
            DamageText = "1d10 Slashing", PropertiesText = "Heavy, Reach, Two-Handed",
            MasteryName = "Graze" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000008"), CampaignId = Campaign.SrdId,
            Label = "Greataxe", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 7, CostCopper = 3000,
            DamageText = "1d12 Slashing", PropertiesText = "Heavy, Two-Handed",
            MasteryName = "Cleave" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000009"), CampaignId = Campaign.SrdId,
            Label = "Greatclub", Category = "Weapon", Kind = "Simple Melee Weapon",
            Weight = 10, CostCopper = 20,
            DamageText = "1d8 Bludgeoning", PropertiesText = "Two-Handed",
            MasteryName = "Push" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000010"), CampaignId = Campaign.SrdId,
            Label = "Greatsword", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 6, CostCopper = 5000,
            DamageText = "2d6 Slashing", PropertiesText = "Heavy, Two-Handed",
            MasteryName = "Graze" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000011"), CampaignId = Campaign.SrdId,
            Label = "Halberd", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 6, CostCopper = 2000,
            DamageText = "1d10 Slashing", PropertiesText = "Heavy, Reach, Two-Handed",
            MasteryName = "Cleave" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000012"), CampaignId = Campaign.SrdId,
            Label = "Hand Crossbow", Category = "Weapon", Kind = "Martial Ranged Weapon",
            Weight = 3, CostCopper = 7500,
            DamageText = "1d6 Piercing", PropertiesText = "Ammunition (Range 30/120; Bolt), Light, Loading",
            MasteryName = "Vex" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000013"), CampaignId = Campaign.SrdId,
            Label = "Handaxe", Category = "Weapon", Kind = "Simple Melee Weapon",
            Weight = 2, CostCopper = 500,
            DamageText = "1d6 Slashing", PropertiesText = "Light, Thrown (Range 20/60)",
            MasteryName = "Vex" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000014"), CampaignId = Campaign.SrdId,
            Label = "Heavy Crossbow", Category = "Weapon", Kind = "Martial Ranged Weapon",
            Weight = 18, CostCopper = 5000,
            DamageText = "1d10 Piercing", PropertiesText = "Ammunition (Range 100/400; Bolt), Heavy, Loading, Two-Handed",
            MasteryName = "Push" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000015"), CampaignId = Campaign.SrdId,
            Label = "Javelin", Category = "Weapon", Kind = "Simple Melee Weapon",
            Weight = 2, CostCopper = 50,
            DamageText = "1d6 Piercing", PropertiesText = "Thrown (Range 30/120)",
            MasteryName = "Slow" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000016"), CampaignId = Campaign.SrdId,
            Label = "Lance", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 6, CostCopper = 1000,
            DamageText = "1d10 Piercing", PropertiesText = "Heavy, Reach, Two-Handed (unless mounted)",
            MasteryName = "Topple" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000017"), CampaignId = Campaign.SrdId,
            Label = "Light Crossbow", Category = "Weapon", Kind = "Simple Ranged Weapon",
            Weight = 5, CostCopper = 2500,
            DamageText = "1d8 Piercing", PropertiesText = "Ammunition (Range 80/320; Bolt), Loading, Two-Handed",
            MasteryName = "Slow" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000018"), CampaignId = Campaign.SrdId,
            Label = "Light Hammer", Category = "Weapon", Kind = "Simple Melee Weapon",
            Weight = 2, CostCopper = 200,
            DamageText = "1d4 Bludgeoning", PropertiesText = "Light, Thrown (Range 20/60)",
            MasteryName = "Nick" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000019"), CampaignId = Campaign.SrdId,
            Label = "Longbow", Category = "Weapon", Kind = "Martial Ranged Weapon",
            Weight = 2, CostCopper = 5000,
            DamageText = "1d8 Piercing", PropertiesText = "Ammunition (Range 150/600; Arrow), Heavy, Two-Handed",
            MasteryName = "Slow" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000020"), CampaignId = Campaign.SrdId,
            Label = "Longsword", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 3, CostCopper = 1500,
            DamageText = "1d8 Slashing", PropertiesText = "Versatile (1d10)",
            MasteryName = "Sap" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000021"), CampaignId = Campaign.SrdId,
            Label = "Mace", Category = "Weapon", Kind = "Simple Melee Weapon",
            Weight = 4, CostCopper = 500,
            DamageText = "1d6 Bludgeoning",
            MasteryName = "Sap" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000022"), CampaignId = Campaign.SrdId,
            Label = "Maul", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 10, CostCopper = 1000,
            DamageText = "2d6 Bludgeoning", PropertiesText = "Heavy, Two-Handed",
            MasteryName = "Topple" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000023"), CampaignId = Campaign.SrdId,
            Label = "Morningstar", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 4, CostCopper = 1500,
            DamageText = "1d8 Piercing",
            MasteryName = "Sap" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000024"), CampaignId = Campaign.SrdId,
            Label = "Musket", Category = "Weapon", Kind = "Martial Ranged Weapon",
            Weight = 10, CostCopper = 50000,
            DamageText = "1d12 Piercing", PropertiesText = "Ammunition (Range 40/120; Bullet), Loading, Two-Handed",
            MasteryName = "Slow" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000025"), CampaignId = Campaign.SrdId,
            Label = "Pike", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 18, CostCopper = 500,
            DamageText = "1d10 Piercing", PropertiesText = "Heavy, Reach, Two-Handed",
            MasteryName = "Push" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000026"), CampaignId = Campaign.SrdId,
            Label = "Pistol", Category = "Weapon", Kind = "Martial Ranged Weapon",
            Weight = 3, CostCopper = 25000,
            DamageText = "1d10 Piercing", PropertiesText = "Ammunition (Range 30/90; Bullet), Loading",
            MasteryName = "Vex" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000027"), CampaignId = Campaign.SrdId,
            Label = "Quarterstaff", Category = "Weapon", Kind = "Simple Melee Weapon",
            Weight = 4, CostCopper = 20,
            DamageText = "1d6 Bludgeoning", PropertiesText = "Versatile (1d8)",
            MasteryName = "Topple" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000028"), CampaignId = Campaign.SrdId,
            Label = "Rapier", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 2, CostCopper = 2500,
            DamageText = "1d8 Piercing", PropertiesText = "Finesse",
            MasteryName = "Vex" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000029"), CampaignId = Campaign.SrdId,
            Label = "Scimitar", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 3, CostCopper = 2500,
            DamageText = "1d6 Slashing", PropertiesText = "Finesse, Light",
            MasteryName = "Nick" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000030"), CampaignId = Campaign.SrdId,
            Label = "Shortbow", Category = "Weapon", Kind = "Simple Ranged Weapon",
            Weight = 2, CostCopper = 2500,
            DamageText = "1d6 Piercing", PropertiesText = "Ammunition (Range 80/320; Arrow), Two-Handed",
            MasteryName = "Vex" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000031"), CampaignId = Campaign.SrdId,
            Label = "Shortsword", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 2, CostCopper = 1000,
            DamageText = "1d6 Piercing", PropertiesText = "Finesse, Light",
            MasteryName = "Vex" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000032"), CampaignId = Campaign.SrdId,
            Label = "Sickle", Category = "Weapon", Kind = "Simple Melee Weapon",
            Weight = 2, CostCopper = 100,
            DamageText = "1d4 Slashing", PropertiesText = "Light",
            MasteryName = "Nick" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000033"), CampaignId = Campaign.SrdId,
            Label = "Sling", Category = "Weapon", Kind = "Simple Ranged Weapon",
            CostCopper = 10,
            DamageText = "1d4 Bludgeoning", PropertiesText = "Ammunition (Range 30/120; Bullet)",
            MasteryName = "Slow" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000034"), CampaignId = Campaign.SrdId,
            Label = "Spear", Category = "Weapon", Kind = "Simple Melee Weapon",
            Weight = 3, CostCopper = 100,
            DamageText = "1d6 Piercing", PropertiesText = "Thrown (Range 20/60), Versatile (1d8)",
            MasteryName = "Sap" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000035"), CampaignId = Campaign.SrdId,
            Label = "Trident", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 4, CostCopper = 500,
            DamageText = "1d8 Piercing", PropertiesText = "Thrown (Range 20/60), Versatile (1d10)",
            MasteryName = "Topple" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000036"), CampaignId = Campaign.SrdId,
            Label = "War Pick", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 2, CostCopper = 500,
            DamageText = "1d8 Piercing", PropertiesText = "Versatile (1d10)",
            MasteryName = "Sap" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000037"), CampaignId = Campaign.SrdId,
            Label = "Warhammer", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 5, CostCopper = 1500,
            DamageText = "1d8 Bludgeoning", PropertiesText = "Versatile (1d10)",
            MasteryName = "Push" },

        new AvailableItem { Id = Guid.Parse("a1000000-0000-0000-0000-000000000038"), CampaignId = Campaign.SrdId,
            Label = "Whip", Category = "Weapon", Kind = "Martial Melee Weapon",
            Weight = 3, CostCopper = 200,
            DamageText = "1d4 Slashing", PropertiesText = "Finesse, Reach",
            MasteryName = "Slow" },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Label = "Breastplate", Category = "Armor", Kind = "Medium Armor",
            Weight = 20, CostCopper = 40000,
            ArmorClassText = "14 + Dex modifier (max 2)" },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000002"), CampaignId = Campaign.SrdId,
            Label = "Chain Mail", Category = "Armor", Kind = "Heavy Armor",
            Weight = 55, CostCopper = 7500,
            ArmorClassText = "16", StrengthRequirement = 13, StealthDisadvantage = true },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000003"), CampaignId = Campaign.SrdId,
            Label = "Chain Shirt", Category = "Armor", Kind = "Medium Armor",
            Weight = 20, CostCopper = 5000,
            ArmorClassText = "13 + Dex modifier (max 2)" },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000004"), CampaignId = Campaign.SrdId,
            Label = "Half Plate Armor", Category = "Armor", Kind = "Medium Armor",
            Weight = 40, CostCopper = 75000,
            ArmorClassText = "15 + Dex modifier (max 2)", StealthDisadvantage = true },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000005"), CampaignId = Campaign.SrdId,
            Label = "Hide Armor", Category = "Armor", Kind = "Medium Armor",
            Weight = 12, CostCopper = 1000,
            ArmorClassText = "12 + Dex modifier (max 2)" },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000006"), CampaignId = Campaign.SrdId,
            Label = "Leather Armor", Category = "Armor", Kind = "Light Armor",
            Weight = 10, CostCopper = 1000,
            ArmorClassText = "11 + Dex modifier" },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000007"), CampaignId = Campaign.SrdId,
            Label = "Padded Armor", Category = "Armor", Kind = "Light Armor",
            Weight = 8, CostCopper = 500,
            ArmorClassText = "11 + Dex modifier", StealthDisadvantage = true },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000008"), CampaignId = Campaign.SrdId,
            Label = "Plate Armor", Category = "Armor", Kind = "Heavy Armor",
            Weight = 65, CostCopper = 150000,
            ArmorClassText = "18", StrengthRequirement = 15, StealthDisadvantage = true },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000009"), CampaignId = Campaign.SrdId,
            Label = "Ring Mail", Category = "Armor", Kind = "Heavy Armor",
            Weight = 40, CostCopper = 3000,
            ArmorClassText = "14", StealthDisadvantage = true },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000010"), CampaignId = Campaign.SrdId,
            Label = "Scale Mail", Category = "Armor", Kind = "Medium Armor",
            Weight = 45, CostCopper = 5000,
            ArmorClassText = "14 + Dex modifier (max 2)", StealthDisadvantage = true },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000011"), CampaignId = Campaign.SrdId,
            Label = "Shield", Category = "Armor", Kind = "Heavy Armor",
            Weight = 6, CostCopper = 1000,
            ArmorClassText = "2" },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000012"), CampaignId = Campaign.SrdId,
            Label = "Splint Armor", Category = "Armor", Kind = "Heavy Armor",
            Weight = 60, CostCopper = 20000,
            ArmorClassText = "17", StrengthRequirement = 15, StealthDisadvantage = true },

        new AvailableItem { Id = Guid.Parse("a2000000-0000-0000-0000-000000000013"), CampaignId = Campaign.SrdId,
            Label = "Studded Leather Armor", Category = "Armor", Kind = "Light Armor",
            Weight = 13, CostCopper = 4500,
            ArmorClassText = "12 + Dex modifier" },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Label = "Alchemist's Supplies", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Intelligence. Utilize: Identify a substance (DC 15), or start a fire (DC 15). Craft: Acid, Alchemist's Fire, Component Pouch, Oil, Paper, Perfume",
            Weight = 8, CostCopper = 5000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000002"), CampaignId = Campaign.SrdId,
            Label = "Brewer's Supplies", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Intelligence. Utilize: Detect poisoned drink (DC 15), or identify alcohol (DC 10). Craft: Antitoxin",
            Weight = 9, CostCopper = 2000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000003"), CampaignId = Campaign.SrdId,
            Label = "Calligrapher's Supplies", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Dexterity. Utilize: Write text with impressive flourishes that guard against forgery (DC 15). Craft: Ink, *Spell Scroll*",
            Weight = 5, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000004"), CampaignId = Campaign.SrdId,
            Label = "Carpenter's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Strength. Utilize: Seal or pry open a door or container (DC 20). Craft: Club, Greatclub, Quarterstaff, Barrel, Chest, Ladder, Pole, Portable Ram, Torch",
            Weight = 6, CostCopper = 800 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000005"), CampaignId = Campaign.SrdId,
            Label = "Cartographer's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Wisdom. Utilize: Draft a map of a small area (DC 15). Craft: Map",
            Weight = 6, CostCopper = 1500 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000006"), CampaignId = Campaign.SrdId,
            Label = "Climber's Kit", Category = "Tool", Kind = "Kit",
            Description = "A Climber's Kit includes boot tips, gloves, pitons, and a harness. As a Utilize action, you can use the Climber's Kit to anchor yourself; when you do, you can't fall more than 25 feet from the anchor point, and you can't move more than 25 feet from there without undoing the anchor as a Bonus Action.",
            Weight = 12, CostCopper = 2500 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000007"), CampaignId = Campaign.SrdId,
            Label = "Cobbler's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Dexterity. Utilize: Modify footwear to give Advantage on the wearer's next Dexterity (Acrobatics) check (DC 10). Craft: Climber's Kit",
            Weight = 5, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000008"), CampaignId = Campaign.SrdId,
            Label = "Cook's Utensils", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Wisdom. Utilize: Improve food's flavor (DC 10), or detect spoiled or poisoned food (DC 15). Craft: Rations",
            Weight = 8, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000009"), CampaignId = Campaign.SrdId,
            Label = "Disguise Kit", Category = "Tool", Kind = "Kit",
            Description = "Ability: Charisma. Utilize: Apply makeup (DC 10). Craft: Costume",
            Weight = 3, CostCopper = 2500 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000010"), CampaignId = Campaign.SrdId,
            Label = "Forgery Kit", Category = "Tool", Kind = "Kit",
            Description = "Ability: Dexterity. Utilize: Mimic 10 or fewer words of someone else's handwriting (DC 15), or duplicate a wax seal (DC 20)",
            Weight = 5, CostCopper = 1500 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000011"), CampaignId = Campaign.SrdId,
            Label = "Gaming Set, Dice", Category = "Tool", Kind = "Gaming Set",
            Description = "Ability: Wisdom. Utilize: Discern whether someone is cheating (DC 10), or win the game (DC 20)",
            CostCopper = 10 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000012"), CampaignId = Campaign.SrdId,
            Label = "Gaming Set, Dragonchess", Category = "Tool", Kind = "Gaming Set",
            Description = "Ability: Intelligence. Utilize: Discern an opponent's mood and intentions (DC 15), or win the game (DC 20)",
            Weight = 1, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000013"), CampaignId = Campaign.SrdId,
            Label = "Gaming Set, Playing Cards", Category = "Tool", Kind = "Gaming Set",
            Description = "Ability: Charisma. Utilize: Discern an opponent's mood and intentions (DC 15), or win the game (DC 20)",
            CostCopper = 50 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000014"), CampaignId = Campaign.SrdId,
            Label = "Gaming Set, Three-Dragon Ante", Category = "Tool", Kind = "Gaming Set",
            Description = "Ability: Charisma. Utilize: Discern an opponent's mood and intentions (DC 15), or win the game (DC 20)",
            CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000015"), CampaignId = Campaign.SrdId,
            Label = "Glassblower's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Intelligence. Utilize: Discern what a glass object held in the past 24 hours (DC 15). Craft: Glass Bottle, Magnifying Glass, Spyglass, Vial",
            Weight = 5, CostCopper = 3000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000016"), CampaignId = Campaign.SrdId,
            Label = "Herbalism Kit", Category = "Tool", Kind = "Kit",
            Description = "Ability: Intelligence. Utilize: Identify a plant (DC 15). Craft: Antitoxin, Potion of Healing",
            Weight = 3, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000017"), CampaignId = Campaign.SrdId,
            Label = "Jeweler's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Intelligence. Utilize: Discern a gem's value (DC 15). Craft: Arcane Focus, Holy Symbol",
            Weight = 2, CostCopper = 2500 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000018"), CampaignId = Campaign.SrdId,
            Label = "Leatherworker's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Dexterity. Utilize: Add a design to a leather item (DC 10). Craft: Sling, Whip, Hide Armor, Leather Armor, Studded Leather Armor, Backpack, Crossbow Bolt Case, Map or Scroll Case, Parchment, Pouch, Quiver, Waterskin",
            Weight = 5, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000019"), CampaignId = Campaign.SrdId,
            Label = "Mason's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Strength. Utilize: Chisel a symbol or hole in stone (DC 10). Craft: Block and Tackle",
            Weight = 8, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000020"), CampaignId = Campaign.SrdId,
            Label = "Musical Instrument, Bagpipes", Category = "Tool", Kind = "Musical Instrument",
            Description = "Ability: Charisma. Utilize: Identify a musical piece (DC 15)",
            Weight = 6, CostCopper = 3000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000021"), CampaignId = Campaign.SrdId,
            Label = "Musical Instrument, Drum", Category = "Tool", Kind = "Musical Instrument",
            Description = "Ability: Charisma. Utilize: Identify a musical piece (DC 15)",
            Weight = 3, CostCopper = 600 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000022"), CampaignId = Campaign.SrdId,
            Label = "Musical Instrument, Dulcimer", Category = "Tool", Kind = "Musical Instrument",
            Description = "Ability: Charisma. Utilize: Identify a musical piece (DC 15)",
            Weight = 10, CostCopper = 2500 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000023"), CampaignId = Campaign.SrdId,
            Label = "Musical Instrument, Flute", Category = "Tool", Kind = "Musical Instrument",
            Description = "Ability: Charisma. Utilize: Identify a musical piece (DC 15)",
            Weight = 1, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000024"), CampaignId = Campaign.SrdId,
            Label = "Musical Instrument, Horn", Category = "Tool", Kind = "Musical Instrument",
            Description = "Ability: Charisma. Utilize: Identify a musical piece (DC 15)",
            Weight = 2, CostCopper = 300 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000025"), CampaignId = Campaign.SrdId,
            Label = "Musical Instrument, Lute", Category = "Tool", Kind = "Musical Instrument",
            Description = "Ability: Charisma. Utilize: Identify a musical piece (DC 15)",
            Weight = 2, CostCopper = 3500 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000026"), CampaignId = Campaign.SrdId,
            Label = "Musical Instrument, Lyre", Category = "Tool", Kind = "Musical Instrument",
            Description = "Ability: Charisma. Utilize: Identify a musical piece (DC 15)",
            Weight = 2, CostCopper = 3000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000027"), CampaignId = Campaign.SrdId,
            Label = "Musical Instrument, Pan Flute", Category = "Tool", Kind = "Musical Instrument",
            Description = "Ability: Charisma. Utilize: Identify a musical piece (DC 15)",
            Weight = 2, CostCopper = 1200 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000028"), CampaignId = Campaign.SrdId,
            Label = "Musical Instrument, Shawm", Category = "Tool", Kind = "Musical Instrument",
            Description = "Ability: Charisma. Utilize: Identify a musical piece (DC 15)",
            Weight = 1, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000029"), CampaignId = Campaign.SrdId,
            Label = "Musical Instrument, Viol", Category = "Tool", Kind = "Musical Instrument",
            Description = "Ability: Charisma. Utilize: Identify a musical piece (DC 15)",
            Weight = 1, CostCopper = 3000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000030"), CampaignId = Campaign.SrdId,
            Label = "Navigator's Tools", Category = "Tool", Kind = "Tools",
            Description = "Ability: Wisdom. Utilize: Plot a course (DC 15), or determine position (DC 15)",
            Weight = 2, CostCopper = 2500 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000031"), CampaignId = Campaign.SrdId,
            Label = "Painter's Supplies", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Wisdom. Utilize: Paint a recognizable image of something you've seen (DC 10). Craft: Druidic Focus, Holy Symbol",
            Weight = 5, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000032"), CampaignId = Campaign.SrdId,
            Label = "Poisoner's Kit", Category = "Tool", Kind = "Kit",
            Description = "Ability: Intelligence. Utilize: Detect a poisoned object (DC 10). Craft: Basic Poison",
            Weight = 2, CostCopper = 5000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000033"), CampaignId = Campaign.SrdId,
            Label = "Potter's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Intelligence. Utilize: Discern what a ceramic object held in the past 24 hours (DC 15). Craft: Jug, Lamp",
            Weight = 3, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000034"), CampaignId = Campaign.SrdId,
            Label = "Smith's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Strength. Utilize: Pry open a door or container (DC 20). Craft: Any Melee weapon (except Club, Greatclub, Quarterstaff, and Whip), Medium armor (except Hide), Heavy armor, Ball Bearings, Bucket, Caltrops, Chain, Crowbar, Firearm Bullets, Grappling Hook, Iron Pot, Iron Spikes, Sling Bullets",
            Weight = 8, CostCopper = 2000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000035"), CampaignId = Campaign.SrdId,
            Label = "Tinker's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Dexterity. Utilize: Assemble a Tiny item composed of scrap, which falls apart in 1 minute (DC 20). Craft: Musket, Pistol, Bell, Bullseye Lantern, Flask, Hooded Lantern, Hunting Trap, Lock, Manacles, Mirror, Shovel, Signal Whistle, Tinderbox",
            Weight = 10, CostCopper = 5000 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000036"), CampaignId = Campaign.SrdId,
            Label = "Weaver's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Dexterity. Utilize: Mend a tear in clothing (DC 10), or sew a Tiny design (DC 10). Craft: Padded Armor, Basket, Bedroll, Blanket, Fine Clothes, Net, Robe, Rope, Sack, String, Tent, Traveler's Clothes",
            Weight = 5, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a3000000-0000-0000-0000-000000000037"), CampaignId = Campaign.SrdId,
            Label = "Woodcarver's Tools", Category = "Tool", Kind = "Artisan's Tools",
            Description = "Ability: Dexterity. Utilize: Carve a pattern in wood (DC 10). Craft: Club, Greatclub, Quarterstaff, Ranged weapons (except Pistol, Musket, and Sling), Arcane Focus, Arrows, Bolts, Druidic Focus, Ink Pen, Needles",
            Weight = 5, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Label = "Acid", Category = "Adventuring Gear",
            Description = "When you take the Attack action, you can replace one of your attacks with throwing a vial of Acid. Target one creature or object you can see within 20 feet of yourself. The target must succeed on a Dexterity saving throw (DC 8 plus your Dexterity modifier and Proficiency Bonus) or take 2d6 Acid damage.",
            Weight = 1, CostCopper = 2500 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000002"), CampaignId = Campaign.SrdId,
            Label = "Alchemist's Fire", Category = "Adventuring Gear",
            Description = "When you take the Attack action, you can replace one of your attacks with throwing a flask of Alchemist's Fire. Target one creature or object you can see within 20 feet of yourself. The target must succeed on a Dexterity saving throw (DC 8 plus your Dexterity modifier and Proficiency Bonus) or take 1d4 Fire damage and start burning (see \"Rules Glossary\").",
            Weight = 1, CostCopper = 5000 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000003"), CampaignId = Campaign.SrdId,
            Label = "Antitoxin", Category = "Adventuring Gear",
            Description = "As a Bonus Action, you can drink a vial of Antitoxin to gain Advantage on saving throws to avoid or end the Poisoned condition for 1 hour. abo",
            CostCopper = 5000 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000004"), CampaignId = Campaign.SrdId,
            Label = "Ball Bearings", Category = "Adventuring Gear",
            Description = "As a Utilize action, you can spill Ball Bearings from their pouch. They spread to cover a level, 10-footsquare area within 10 feet of yourself. A creature that enters this area for the first time on a turn must succeed on a DC 10 Dexterity saving throw or have the Prone condition. It takes 10 minutes to recover the Ball Bearings.",
            Weight = 2, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000005"), CampaignId = Campaign.SrdId,
            Label = "Barrel", Category = "Adventuring Gear",
            Description = "A Barrel holds up to 40 gallons of liquid or up to 4 cubic feet of dry goods.",
            Weight = 70, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000006"), CampaignId = Campaign.SrdId,
            Label = "Basket", Category = "Adventuring Gear",
            Description = "A Basket holds up to 40 pounds within 2 cubic feet.",
            Weight = 2, CostCopper = 40 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000007"), CampaignId = Campaign.SrdId,
            Label = "Bell", Category = "Adventuring Gear",
            Description = "When rung as a Utilize action, a Bell produces a sound that can be heard up to 60 feet away.",
            CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000008"), CampaignId = Campaign.SrdId,
            Label = "Block and Tackle", Category = "Adventuring Gear",
            Weight = 5, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000009"), CampaignId = Campaign.SrdId,
            Label = "Book", Category = "Adventuring Gear",
            Description = "A Book contains fiction or nonfiction. If you consult an accurate nonfiction Book about its topic, you gain a +5 bonus to Intelligence (Arcana, History, Nature, or Religion) checks you make about that topic.",
            Weight = 5, CostCopper = 2500 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000010"), CampaignId = Campaign.SrdId,
            Label = "Bottle, Glass", Category = "Adventuring Gear",
            Description = "A Glass Bottle holds up to 1 0.5 pints.",
            Weight = 2, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000011"), CampaignId = Campaign.SrdId,
            Label = "Bucket", Category = "Adventuring Gear",
            Weight = 2, CostCopper = 5 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000012"), CampaignId = Campaign.SrdId,
            Label = "Case, Crossbow Bolt", Category = "Adventuring Gear",
            Description = "A Crossbow Bolt Case holds up to 20 Bolts.",
            Weight = 1, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000013"), CampaignId = Campaign.SrdId,
            Label = "Case, Map or Scroll", Category = "Adventuring Gear",
            Description = "A Map or Scroll Case holds up to 10 sheets of paper or 5 sheets of parchment.",
            Weight = 1, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000014"), CampaignId = Campaign.SrdId,
            Label = "Chest", Category = "Adventuring Gear",
            Description = "A Chest holds up to 12 cubic feet of contents.",
            Weight = 25, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000015"), CampaignId = Campaign.SrdId,
            Label = "Clothes, Fine", Category = "Adventuring Gear",
            Description = "Fine Clothes are made of expensive fabrics and adorned with expertly crafted details. Some events and locations admit only people wearing these clothes.",
            Weight = 6, CostCopper = 1500 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000016"), CampaignId = Campaign.SrdId,
            Label = "Clothes, Traveler's", Category = "Adventuring Gear",
            Description = "Traveler's Clothes are resilient garments designed for travel in various environments.",
            Weight = 4, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000017"), CampaignId = Campaign.SrdId,
            Label = "Component Pouch", Category = "Adventuring Gear",
            Weight = 2, CostCopper = 2500 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000018"), CampaignId = Campaign.SrdId,
            Label = "Costume", Category = "Adventuring Gear",
            Description = "While wearing a Costume, you have Advantage on any ability check you make to impersonate the person or type of person it represents.",
            Weight = 4, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000019"), CampaignId = Campaign.SrdId,
            Label = "Flask", Category = "Adventuring Gear",
            Description = "A Flask holds up to 1 pint.",
            Weight = 1, CostCopper = 2 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000020"), CampaignId = Campaign.SrdId,
            Label = "Holy Water", Category = "Adventuring Gear",
            Description = "When you take the Attack action, you can replace one of your attacks with throwing a flask of Holy Water. Target one creature you can see within 20 feet of yourself. The target must succeed on a Dexterity saving throw (DC 8 plus your Dexterity modifier and Proficiency Bonus) or take 2d8 Radiant damage if it is a Fiend or an Undead.",
            Weight = 1, CostCopper = 2500 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000021"), CampaignId = Campaign.SrdId,
            Label = "Hunting Trap", Category = "Adventuring Gear",
            Description = "As a Utilize action, you can set a Hunting Trap, which is a sawtooth steel ring that snaps shut when a creature steps on a pressure plate in the center. The trap is affixed by a heavy chain to an immobile object, such as a tree or a spike driven into the ground. A creature that steps on the plate must succeed on a DC 13 Dexterity saving throw or take 1d4 Piercing damage and have its Speed reduced to 0 until the start of its next turn. Thereafter, until the creature breaks free of the trap, its movement is limited by the length of the chain (typically 3 feet). A creature can use its action to make a DC 13 Strength (Athletics) check, freeing itself or another creature within its reach on a success. Each failed check deals 1 Piercing damage to the trapped creature.",
            Weight = 25, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000022"), CampaignId = Campaign.SrdId,
            Label = "Ink Pen", Category = "Adventuring Gear",
            Description = "Using Ink, an Ink Pen is used to write or draw.",
            CostCopper = 2 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000023"), CampaignId = Campaign.SrdId,
            Label = "Jug", Category = "Adventuring Gear",
            Description = "A Jug holds up to 1 gallon.",
            Weight = 4, CostCopper = 2 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000024"), CampaignId = Campaign.SrdId,
            Label = "Ladder", Category = "Adventuring Gear",
            Description = "A Ladder is 10 feet tall. You must climb to move up or down it.",
            Weight = 25, CostCopper = 10 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000025"), CampaignId = Campaign.SrdId,
            Label = "Lamp", Category = "Adventuring Gear",
            Description = "A Lamp burns Oil as fuel to cast Bright Light in a 15 foot radius and Dim Light for an additional 30 feet.",
            Weight = 1, CostCopper = 50 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000026"), CampaignId = Campaign.SrdId,
            Label = "Lantern, Bullseye", Category = "Adventuring Gear",
            Description = "A Bullseye Lantern burns Oil as fuel to cast Bright Light in a 60-foot Cone and Dim Light for an additional 60 feet.",
            Weight = 2, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000027"), CampaignId = Campaign.SrdId,
            Label = "Magnifying Glass", Category = "Adventuring Gear",
            Description = "A Magnifying Glass grants Advantage on any ability check made to appraise or inspect a highly detailed item. Lighting a fire with a Magnifying Glass requires light as bright as sunlight to focus, tinder to ignite, and about 5 minutes for the fire to ignite.",
            CostCopper = 10000 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000028"), CampaignId = Campaign.SrdId,
            Label = "Manacles", Category = "Adventuring Gear",
            Description = "As a Utilize action, you can use Manacles to bind an unwilling Small or Medium creature within 5 feet of yourself that has the Grappled, Incapacitated, or Restrained condition if you succeed on a DC 13 Dexterity (Sleight of Hand) check. While bound, a creature has Disadvantage on attack rolls, and the creature is Restrained if the Manacles are attached to a chain or hook that is fixed in place. Escaping the Manacles requires a successful DC 20 Dexterity (Sleight of Hand) check as an action. Bursting them requires a successful DC 25 Strength (Athletics) check as an action. Each set of Manacles comes with a key. Without the key, a creature can use Thieves' Tools to pick the Manacles' lock with a successful DC 15 Dexterity (Sleight of Hand) check.",
            Weight = 6, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000029"), CampaignId = Campaign.SrdId,
            Label = "Map", Category = "Adventuring Gear",
            Description = "If you consult an accurate Map, you gain a +5 bonus to Wisdom (Survival) checks you make to find your way in the place represented on it.",
            CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000030"), CampaignId = Campaign.SrdId,
            Label = "Net", Category = "Adventuring Gear",
            Description = "When you take the Attack action, you can replace one of your attacks with throwing a Net. Target a creature you can see within 15 feet of yourself. The target must succeed on a Dexterity saving throw (DC 8 plus your Dexterity modifier and Proficiency Bonus) or have the Restrained condition until it escapes. The target succeeds automatically if it is Huge or larger. To escape, the target or a creature within 5 feet of it must take an action to make a DC 10 Strength (Athletics) check, freeing the Restrained creature on a success. Destroying the Net (AC 10; 5 HP; Immunity to Bludgeoning, Poison, and Psychic damage) also frees the target, ending the effect.",
            Weight = 3, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000031"), CampaignId = Campaign.SrdId,
            Label = "Paper", Category = "Adventuring Gear",
            Description = "One sheet of Paper can hold about 250 handwritten words.",
            CostCopper = 20 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000032"), CampaignId = Campaign.SrdId,
            Label = "Parchment", Category = "Adventuring Gear",
            Description = "One sheet of Parchment can hold about 250 handwritten words.",
            CostCopper = 10 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000033"), CampaignId = Campaign.SrdId,
            Label = "Perfume", Category = "Adventuring Gear",
            Description = "Perfume comes in a 4-ounce vial. For 1 hour after applying Perfume to yourself, you have Advantage on Charisma (Persuasion) checks made to influence an Indifferent Humanoid within 5 feet of yourself.",
            CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000034"), CampaignId = Campaign.SrdId,
            Label = "Pot, Iron", Category = "Adventuring Gear",
            Description = "An Iron Pot holds up to 1 gallon.",
            Weight = 10, CostCopper = 200 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000035"), CampaignId = Campaign.SrdId,
            Label = "Pouch", Category = "Adventuring Gear",
            Description = "A Pouch holds up to 6 pounds within one-fifth of a cubic foot.",
            Weight = 1, CostCopper = 50 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000036"), CampaignId = Campaign.SrdId,
            Label = "Quiver", Category = "Adventuring Gear",
            Description = "A Quiver holds up to 20 Arrows.",
            Weight = 1, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000037"), CampaignId = Campaign.SrdId,
            Label = "Ram, Portable", Category = "Adventuring Gear",
            Description = "You can use a Portable Ram to break down doors. When doing so, you gain a +4 bonus to the Strength check. One other character can help you use the ram, giving you Advantage on this check.",
            Weight = 35, CostCopper = 400 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000038"), CampaignId = Campaign.SrdId,
            Label = "Robe", Category = "Adventuring Gear",
            Description = "A Robe has vocational or ceremonial significance. Some events and locations admit only people wearing a Robe bearing certain colors or symbols.",
            Weight = 4, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000039"), CampaignId = Campaign.SrdId,
            Label = "Signal Whistle", Category = "Adventuring Gear",
            Description = "When blown as a Utilize action, a Signal Whistle produces a sound that can be heard up to 600 feet away.",
            CostCopper = 5 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000040"), CampaignId = Campaign.SrdId,
            Label = "Spell Scroll (Cantrip)", Category = "Adventuring Gear",
            Description = "A Spell Scroll (Cantrip) or Spell Scroll (Level 1) is a magic item that bears the words of a cantrip or level 1 spell, respectively, determined by the scroll's creator. If the spell is on your class's spell list, you can read the scroll and cast the spell using its normal casting time and without providing any Material components. If the spell requires a saving throw or an attack roll, the spell save DC is 13, and the attack bonus is +5. The scroll disintegrates when the casting is completed.",
            CostCopper = 3000 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000041"), CampaignId = Campaign.SrdId,
            Label = "Spell Scroll (Level 1)", Category = "Adventuring Gear",
            Description = "A Spell Scroll (Cantrip) or Spell Scroll (Level 1) is a magic item that bears the words of a cantrip or level 1 spell, respectively, determined by the scroll's creator. If the spell is on your class's spell list, you can read the scroll and cast the spell using its normal casting time and without providing any Material components. If the spell requires a saving throw or an attack roll, the spell save DC is 13, and the attack bonus is +5. The scroll disintegrates when the casting is completed.",
            CostCopper = 5000 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000042"), CampaignId = Campaign.SrdId,
            Label = "Spikes, Iron", Category = "Adventuring Gear",
            Description = "Iron Spikes come in bundles of ten. As a Utilize action, you can use a blunt object, such as a Light Hammer, to hammer a spike into wood, earth, or a similar material. You can do so to jam a door shut or to then tie a Rope or Chain to the Spike.",
            Weight = 5, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000043"), CampaignId = Campaign.SrdId,
            Label = "Spyglass", Category = "Adventuring Gear",
            Description = "Objects viewed through a Spyglass are magnified to twice their size.",
            Weight = 1, CostCopper = 100000 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000044"), CampaignId = Campaign.SrdId,
            Label = "String", Category = "Adventuring Gear",
            Description = "String is 10 feet long. You can tie a knot in it as a Utilize action.",
            CostCopper = 10 },

        new AvailableItem { Id = Guid.Parse("a4000000-0000-0000-0000-000000000045"), CampaignId = Campaign.SrdId,
            Label = "Vial", Category = "Adventuring Gear",
            Description = "A Vial holds up to 4 ounces.",
            CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a5000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Label = "Bullets, Firearm (10)", Category = "Ammunition",
            Description = "Ammunition for weapons that use bullets, firearm. Comes in a pack of 10. Typically stored in a pouch.",
            Weight = 2, CostCopper = 300 },

        new AvailableItem { Id = Guid.Parse("a5000000-0000-0000-0000-000000000002"), CampaignId = Campaign.SrdId,
            Label = "Bullets, Sling (20)", Category = "Ammunition",
            Description = "Ammunition for weapons that use bullets, sling. Comes in a pack of 20. Typically stored in a pouch.",
            Weight = 1.5, CostCopper = 4 },

        new AvailableItem { Id = Guid.Parse("a5000000-0000-0000-0000-000000000003"), CampaignId = Campaign.SrdId,
            Label = "Needles (50)", Category = "Ammunition",
            Description = "Ammunition for weapons that use needles. Comes in a pack of 50. Typically stored in a pouch.",
            Weight = 1, CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a6000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Label = "Burglar's Pack", Category = "Equipment Pack",
            Description = "A Burglar's Pack contains the following items: Backpack, Ball Bearings, Bell, 10 Candles, Crowbar, Hooded Lantern, 7 flasks of Oil, 5 days of Rations, Rope, Tinderbox, and Waterskin.",
            Weight = 42, CostCopper = 1600 },

        new AvailableItem { Id = Guid.Parse("a6000000-0000-0000-0000-000000000002"), CampaignId = Campaign.SrdId,
            Label = "Diplomat's Pack", Category = "Equipment Pack",
            Description = "A Diplomat's Pack contains the following items: Chest, Fine Clothes, Ink, 5 Ink Pens, Lamp, 2 Map or Scroll Cases, 4 flasks of Oil, 5 sheets of Paper, 5 sheets of Parchment, Perfume, and Tinderbox.",
            Weight = 39, CostCopper = 3900 },

        new AvailableItem { Id = Guid.Parse("a6000000-0000-0000-0000-000000000003"), CampaignId = Campaign.SrdId,
            Label = "Dungeoneer's Pack", Category = "Equipment Pack",
            Description = "A Dungeoneer's Pack contains the following items: Backpack, Caltrops, Crowbar, 2 flasks of Oil, 10 days of Rations, Rope, Tinderbox, 10 Torches, and Waterskin.",
            Weight = 55, CostCopper = 1200 },

        new AvailableItem { Id = Guid.Parse("a6000000-0000-0000-0000-000000000004"), CampaignId = Campaign.SrdId,
            Label = "Entertainer's Pack", Category = "Equipment Pack",
            Description = "An Entertainer's Pack contains the following items: Backpack, Bedroll, Bell, Bullseye Lantern, 3 Costumes, Mirror, 8 flasks of Oil, 9 days of Rations, Tinderbox, and Waterskin.",
            Weight = 58, CostCopper = 4000 },

        new AvailableItem { Id = Guid.Parse("a6000000-0000-0000-0000-000000000005"), CampaignId = Campaign.SrdId,
            Label = "Explorer's Pack", Category = "Equipment Pack",
            Description = "An Explorer's Pack contains the following items: Backpack, Bedroll, 2 flasks of Oil, 10 days of Rations, Rope, Tinderbox, 10 Torches, and Waterskin.",
            Weight = 55, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a6000000-0000-0000-0000-000000000006"), CampaignId = Campaign.SrdId,
            Label = "Priest's Pack", Category = "Equipment Pack",
            Description = "A Priest's Pack contains the following items: Backpack, Blanket, Holy Water, Lamp, 7 days of Rations, Robe, and Tinderbox.",
            Weight = 29, CostCopper = 3300 },

        new AvailableItem { Id = Guid.Parse("a6000000-0000-0000-0000-000000000007"), CampaignId = Campaign.SrdId,
            Label = "Scholar's Pack", Category = "Equipment Pack",
            Description = "A Scholar's Pack contains the following items: Backpack, Book, Ink, Ink Pen, Lamp, 10 flasks of Oil, 10 sheets of Parchment, and Tinderbox.",
            Weight = 22, CostCopper = 4000 },

        new AvailableItem { Id = Guid.Parse("a7000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Label = "Arcane Focus, Crystal", Category = "Spellcasting Focus", Kind = "Arcane Focus",
            Description = "An Arcane Focus takes a specific form and is bejeweled or carved to channel arcane magic. A Sorcerer, Warlock, or Wizard can use such an item as a Spellcasting Focus.",
            Weight = 1, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a7000000-0000-0000-0000-000000000002"), CampaignId = Campaign.SrdId,
            Label = "Arcane Focus, Orb", Category = "Spellcasting Focus", Kind = "Arcane Focus",
            Description = "An Arcane Focus takes a specific form and is bejeweled or carved to channel arcane magic. A Sorcerer, Warlock, or Wizard can use such an item as a Spellcasting Focus.",
            Weight = 3, CostCopper = 2000 },

        new AvailableItem { Id = Guid.Parse("a7000000-0000-0000-0000-000000000003"), CampaignId = Campaign.SrdId,
            Label = "Arcane Focus, Rod", Category = "Spellcasting Focus", Kind = "Arcane Focus",
            Description = "An Arcane Focus takes a specific form and is bejeweled or carved to channel arcane magic. A Sorcerer, Warlock, or Wizard can use such an item as a Spellcasting Focus.",
            Weight = 2, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a7000000-0000-0000-0000-000000000004"), CampaignId = Campaign.SrdId,
            Label = "Arcane Focus, Staff", Category = "Spellcasting Focus", Kind = "Arcane Focus",
            Description = "An Arcane Focus takes a specific form and is bejeweled or carved to channel arcane magic. A Sorcerer, Warlock, or Wizard can use such an item as a Spellcasting Focus.",
            Weight = 4, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a7000000-0000-0000-0000-000000000005"), CampaignId = Campaign.SrdId,
            Label = "Arcane Focus, Wand", Category = "Spellcasting Focus", Kind = "Arcane Focus",
            Description = "An Arcane Focus takes a specific form and is bejeweled or carved to channel arcane magic. A Sorcerer, Warlock, or Wizard can use such an item as a Spellcasting Focus.",
            Weight = 1, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a7000000-0000-0000-0000-000000000006"), CampaignId = Campaign.SrdId,
            Label = "Druidic Focus, Sprig of Mistletoe", Category = "Spellcasting Focus", Kind = "Druidic Focus",
            Description = "A Druidic Focus is carved, tied with ribbon, or painted to channel primal magic. A Druid or Ranger can use such an object as a Spellcasting Focus.",
            CostCopper = 100 },

        new AvailableItem { Id = Guid.Parse("a7000000-0000-0000-0000-000000000007"), CampaignId = Campaign.SrdId,
            Label = "Druidic Focus, Wooden Staff", Category = "Spellcasting Focus", Kind = "Druidic Focus",
            Description = "A Druidic Focus is carved, tied with ribbon, or painted to channel primal magic. A Druid or Ranger can use such an object as a Spellcasting Focus. This staff can also be used as a Quarterstaff.",
            Weight = 4, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a7000000-0000-0000-0000-000000000008"), CampaignId = Campaign.SrdId,
            Label = "Druidic Focus, Yew Wand", Category = "Spellcasting Focus", Kind = "Druidic Focus",
            Description = "A Druidic Focus is carved, tied with ribbon, or painted to channel primal magic. A Druid or Ranger can use such an object as a Spellcasting Focus.",
            Weight = 1, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a7000000-0000-0000-0000-000000000009"), CampaignId = Campaign.SrdId,
            Label = "Holy Symbol, Amulet", Category = "Spellcasting Focus", Kind = "Holy Symbol",
            Description = "A Holy Symbol Amulet is bejeweled or painted to channel divine magic. A Cleric or Paladin can use it as a Spellcasting Focus. It can be worn around the neck or held in hand.",
            Weight = 1, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a7000000-0000-0000-0000-000000000010"), CampaignId = Campaign.SrdId,
            Label = "Holy Symbol, Emblem", Category = "Spellcasting Focus", Kind = "Holy Symbol",
            Description = "A Holy Symbol Emblem is bejeweled or painted to channel divine magic. A Cleric or Paladin can use it as a Spellcasting Focus. It must be borne on fabric (such as a tabard or banner) or a Shield.",
            CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a7000000-0000-0000-0000-000000000011"), CampaignId = Campaign.SrdId,
            Label = "Holy Symbol, Reliquary", Category = "Spellcasting Focus", Kind = "Holy Symbol",
            Description = "A Holy Symbol Reliquary is bejeweled or painted to channel divine magic. A Cleric or Paladin can use it as a Spellcasting Focus. It must be held in hand.",
            Weight = 2, CostCopper = 500 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Label = "Camel", Category = "Mount", Kind = "Mount",
            CostCopper = 5000 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000002"), CampaignId = Campaign.SrdId,
            Label = "Elephant", Category = "Mount", Kind = "Mount",
            CostCopper = 20000 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000003"), CampaignId = Campaign.SrdId,
            Label = "Feed (per day)", Category = "Mount", Kind = "Tack",
            Description = "Daily feed for a mount.",
            Weight = 10, CostCopper = 5 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000004"), CampaignId = Campaign.SrdId,
            Label = "Horse (Draft)", Category = "Mount", Kind = "Mount",
            CostCopper = 5000 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000005"), CampaignId = Campaign.SrdId,
            Label = "Horse (Riding)", Category = "Mount", Kind = "Mount",
            CostCopper = 7500 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000006"), CampaignId = Campaign.SrdId,
            Label = "Mastiff", Category = "Mount", Kind = "Mount",
            CostCopper = 2500 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000007"), CampaignId = Campaign.SrdId,
            Label = "Mule", Category = "Mount", Kind = "Mount",
            CostCopper = 800 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000008"), CampaignId = Campaign.SrdId,
            Label = "Pony", Category = "Mount", Kind = "Mount",
            CostCopper = 3000 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000009"), CampaignId = Campaign.SrdId,
            Label = "Saddle (Exotic)", Category = "Mount", Kind = "Tack",
            Weight = 40, CostCopper = 6000 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000010"), CampaignId = Campaign.SrdId,
            Label = "Saddle (Military)", Category = "Mount", Kind = "Tack",
            Weight = 30, CostCopper = 2000 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000011"), CampaignId = Campaign.SrdId,
            Label = "Saddle (Riding)", Category = "Mount", Kind = "Tack",
            Weight = 25, CostCopper = 1000 },

        new AvailableItem { Id = Guid.Parse("a8000000-0000-0000-0000-000000000012"), CampaignId = Campaign.SrdId,
            Label = "Warhorse", Category = "Mount", Kind = "Mount",
            CostCopper = 40000 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Label = "Airship", Category = "Vehicle", Kind = "Airborne Vehicle",
            CostCopper = 4000000 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000002"), CampaignId = Campaign.SrdId,
            Label = "Carriage", Category = "Vehicle", Kind = "Land Vehicle",
            Weight = 600, CostCopper = 10000 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000003"), CampaignId = Campaign.SrdId,
            Label = "Cart", Category = "Vehicle", Kind = "Land Vehicle",
            Weight = 200, CostCopper = 1500 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000004"), CampaignId = Campaign.SrdId,
            Label = "Chariot", Category = "Vehicle", Kind = "Land Vehicle",
            Weight = 100, CostCopper = 25000 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000005"), CampaignId = Campaign.SrdId,
            Label = "Galley", Category = "Vehicle", Kind = "Waterborne Vehicle",
            CostCopper = 3000000 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000006"), CampaignId = Campaign.SrdId,
            Label = "Keelboat", Category = "Vehicle", Kind = "Waterborne Vehicle",
            CostCopper = 300000 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000007"), CampaignId = Campaign.SrdId,
            Label = "Longship", Category = "Vehicle", Kind = "Waterborne Vehicle",
            CostCopper = 1000000 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000008"), CampaignId = Campaign.SrdId,
            Label = "Rowboat", Category = "Vehicle", Kind = "Waterborne Vehicle",
            Weight = 100, CostCopper = 5000 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000009"), CampaignId = Campaign.SrdId,
            Label = "Sailing Ship", Category = "Vehicle", Kind = "Waterborne Vehicle",
            CostCopper = 1000000 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000010"), CampaignId = Campaign.SrdId,
            Label = "Sled", Category = "Vehicle", Kind = "Land Vehicle",
            Weight = 300, CostCopper = 2000 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000011"), CampaignId = Campaign.SrdId,
            Label = "Wagon", Category = "Vehicle", Kind = "Land Vehicle",
            Weight = 400, CostCopper = 3500 },

        new AvailableItem { Id = Guid.Parse("a9000000-0000-0000-0000-000000000012"), CampaignId = Campaign.SrdId,
            Label = "Warship", Category = "Vehicle", Kind = "Waterborne Vehicle",
            CostCopper = 2500000 },

        new AvailableItem { Id = Guid.Parse("aa000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Label = "Poison, Basic", Category = "Poison",
            Description = "As a Bonus Action, you can use a vial of Basic Poison to coat one weapon or up to three pieces of ammunition. A creature that takes Piercing or Slashing damage from the poisoned weapon or ammunition takes an extra 1d4 Poison damage. Once applied, the poison retains potency for 1 minute or until its damage is dealt, whichever comes first.",
            CostCopper = 10000 },
    };
}

/*
 * Defines twelve magic items and one shop entry for each, all under Campaign.SrdId, and inserts
 * whichever of them the database lacks. The twelve private Guid fields are shared by both arrays:
 * each MagicItem takes one as its Id, and the matching AvailableItem takes the same value as its
 * MagicItemId. EnsureAll reads the ids already stored in both tables and filters each array down
 * to the missing entries. It then saves the magic items before the shop entries.
 */
using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data.SeedData;

/// <summary>
/// The magic items of the SRD that can realistically turn up in a game, with
/// their shop entries. Another campaign of the shared library — ids any
/// copy mints agree on; additive: a Campaign recreated from this file that
/// doesn't yet hold the item gets it, one that does is left alone.
/// </summary>
public static class MagicItemSeedData
{
    /// <summary>
    /// These ids are fixed literals, so every run builds the same keys, and EnsureAll can tell by
    /// id alone whether a row is already stored. Changing one makes the stored row look absent, so
    /// a second copy is inserted under the new id while the old row stays.
    /// </summary>
    private static readonly Guid BagOfHolding      = Guid.Parse("b0000000-0000-0000-0000-000000000001");
    private static readonly Guid BootsOfElvenkind   = Guid.Parse("b0000000-0000-0000-0000-000000000002");
    private static readonly Guid BracersOfArchery   = Guid.Parse("b0000000-0000-0000-0000-000000000003");
    private static readonly Guid CloakOfProtection  = Guid.Parse("b0000000-0000-0000-0000-000000000004");
    private static readonly Guid DriftglobeId       = Guid.Parse("b0000000-0000-0000-0000-000000000005");
    private static readonly Guid GauntletsOfOgrePower = Guid.Parse("b0000000-0000-0000-0000-000000000006");
    private static readonly Guid ImmovableRod       = Guid.Parse("b0000000-0000-0000-0000-000000000007");
    private static readonly Guid PotionOfGreaterHealing = Guid.Parse("b0000000-0000-0000-0000-000000000008");
    private static readonly Guid RingOfProtection   = Guid.Parse("b0000000-0000-0000-0000-000000000009");
    private static readonly Guid StaffOfHealing     = Guid.Parse("b0000000-0000-0000-0000-00000000000a");
    private static readonly Guid WandOfMagicMissiles = Guid.Parse("b0000000-0000-0000-0000-00000000000b");
    private static readonly Guid WeaponPlusOne      = Guid.Parse("b0000000-0000-0000-0000-00000000000c");

    /// <summary>
    /// These rows carry only Category, Rarity, attunement, charges and rules text; the name shown
    /// for an item lives in the Label of its matching AvailableItem. Any property an entry leaves
    /// unset, such as Charges or AttunementCondition, keeps the default its type gives it.
    /// </summary>
    public static readonly MagicItem[] All =
    [
        new MagicItem
        {
            Id = BagOfHolding, CampaignId = Campaign.SrdId, Category = "Wondrous Item", Rarity = "Uncommon",
            Properties = "Holds far more than its size allows and weighs the same whatever is inside. Overload it or pierce it and the contents are lost.",
        },
        new MagicItem
        {
            Id = BootsOfElvenkind, CampaignId = Campaign.SrdId, Category = "Wondrous Item", Rarity = "Uncommon",
            Properties = "Your steps make no sound, whatever you walk on, and moving quietly comes easily.",
        },
        new MagicItem
        {
            Id = BracersOfArchery, CampaignId = Campaign.SrdId, Category = "Wondrous Item", Rarity = "Uncommon",
            RequiresAttunement = true,
            Properties = "You are proficient with longbows and shortbows, and they deal a little more damage in your hands.",
        },
        new MagicItem
        {
            Id = CloakOfProtection, CampaignId = Campaign.SrdId, Category = "Wondrous Item", Rarity = "Uncommon",
            RequiresAttunement = true,
            Properties = "A bonus to armour class and to every saving throw while worn.",
        },
        new MagicItem
        {
            Id = DriftglobeId, CampaignId = Campaign.SrdId, Category = "Wondrous Item", Rarity = "Uncommon",
            Properties = "A small glass sphere that lights on command and will float along after you, leaving your hands free.",
        },
        new MagicItem
        {
            Id = GauntletsOfOgrePower, CampaignId = Campaign.SrdId, Category = "Wondrous Item", Rarity = "Uncommon",
            RequiresAttunement = true,
            Properties = "Your Strength counts as 19 while you wear them, and does nothing at all if it is already higher.",
        },
        new MagicItem
        {
            Id = ImmovableRod, CampaignId = Campaign.SrdId, Category = "Rod", Rarity = "Uncommon",
            Properties = "Press the button and it stays exactly where it is, holding up to 8,000 pounds, until the button is pressed again.",
        },
        new MagicItem
        {
            Id = PotionOfGreaterHealing, CampaignId = Campaign.SrdId, Category = "Potion", Rarity = "Uncommon",
            Properties = "Drink it and recover 4d4 + 4 hit points.",
        },
        new MagicItem
        {
            Id = RingOfProtection, CampaignId = Campaign.SrdId, Category = "Ring", Rarity = "Rare",
            RequiresAttunement = true,
            Properties = "A bonus to armour class and to every saving throw while worn.",
        },
        new MagicItem
        {
            Id = StaffOfHealing, CampaignId = Campaign.SrdId, Category = "Staff", Rarity = "Rare",
            RequiresAttunement = true, AttunementCondition = "by a bard, cleric, or druid",
            Charges = 10, Recharge = "1d6 + 4 daily at dawn",
            Properties = "Spend charges to heal wounds, cure ailments, or restore someone to their feet. Spend the last one and the staff may crumble.",
        },
        new MagicItem
        {
            Id = WandOfMagicMissiles, CampaignId = Campaign.SrdId, Category = "Wand", Rarity = "Uncommon",
            Charges = 7, Recharge = "1d6 + 1 daily at dawn",
            Properties = "Spend a charge to throw darts of force that strike without fail; spend more for more darts. Spend the last one and the wand may crumble.",
        },
        new MagicItem
        {
            Id = WeaponPlusOne, CampaignId = Campaign.SrdId, Category = "Weapon", Rarity = "Uncommon",
            Properties = "A bonus of +1 to attack and damage rolls made with it.",
        },
    ];

    /// <summary>
    /// Each shop entry supplies the name players see in Label, a short look in Description, and a
    /// Weight. Weight takes fractional values such as 0.5, and the ring and the generic weapon use
    /// 0.
    /// </summary>
    public static readonly AvailableItem[] Items =
    [
        new AvailableItem
        {
            // Shop ids form their own fixed series, separate from the magic item ids. Each entry's
            // MagicItemId must name an id present in All, or the row inserted by EnsureAll has no
            // magic item to point at.
            Id = Guid.Parse("c0000000-0000-0000-0000-000000000001"), CampaignId = Campaign.SrdId,
            Category = "Wondrous Item", MagicItemId = BagOfHolding,
            Label = "Bag of Holding", Description = "A bag with rather more inside it than outside.", Weight = 15,
        },
        new AvailableItem
        {
            Id = Guid.Parse("c0000000-0000-0000-0000-000000000002"), CampaignId = Campaign.SrdId,
            Category = "Wondrous Item", MagicItemId = BootsOfElvenkind,
            Label = "Boots of Elvenkind", Description = "Soft boots that make no sound.", Weight = 1,
        },
        new AvailableItem
        {
            Id = Guid.Parse("c0000000-0000-0000-0000-000000000003"), CampaignId = Campaign.SrdId,
            Category = "Wondrous Item", MagicItemId = BracersOfArchery,
            Label = "Bracers of Archery", Description = "Worn on the forearms by anyone who draws a bow.", Weight = 1,
        },
        new AvailableItem
        {
            Id = Guid.Parse("c0000000-0000-0000-0000-000000000004"), CampaignId = Campaign.SrdId,
            Category = "Wondrous Item", MagicItemId = CloakOfProtection,
            Label = "Cloak of Protection", Description = "A plain enough cloak until something is thrown at you.", Weight = 1,
        },
        new AvailableItem
        {
            Id = Guid.Parse("c0000000-0000-0000-0000-000000000005"), CampaignId = Campaign.SrdId,
            Category = "Wondrous Item", MagicItemId = DriftglobeId,
            Label = "Driftglobe", Description = "A glass sphere the size of a fist.", Weight = 1,
        },
        new AvailableItem
        {
            Id = Guid.Parse("c0000000-0000-0000-0000-000000000006"), CampaignId = Campaign.SrdId,
            Category = "Wondrous Item", MagicItemId = GauntletsOfOgrePower,
            Label = "Gauntlets of Ogre Power", Description = "Heavy leather gloves with iron studs.", Weight = 2,
        },
        new AvailableItem
        {
            Id = Guid.Parse("c0000000-0000-0000-0000-000000000007"), CampaignId = Campaign.SrdId,
            Category = "Rod", MagicItemId = ImmovableRod,
            Label = "Immovable Rod", Description = "A flat iron rod with a button at one end.", Weight = 2,
        },
        new AvailableItem
        {
            Id = Guid.Parse("c0000000-0000-0000-0000-000000000008"), CampaignId = Campaign.SrdId,
            Category = "Potion", MagicItemId = PotionOfGreaterHealing,
            Label = "Potion of Healing (Greater)", Description = "A red liquid that glimmers when agitated.", Weight = 0.5,
        },
        new AvailableItem
        {
            Id = Guid.Parse("c0000000-0000-0000-0000-000000000009"), CampaignId = Campaign.SrdId,
            Category = "Ring", MagicItemId = RingOfProtection,
            Label = "Ring of Protection", Description = "A plain band that turns aside more than it should.", Weight = 0,
        },
        new AvailableItem
        {
            Id = Guid.Parse("c0000000-0000-0000-0000-00000000000a"), CampaignId = Campaign.SrdId,
            Category = "Staff", MagicItemId = StaffOfHealing,
            Label = "Staff of Healing", Description = "A length of pale wood, warm to hold.", Weight = 4,
        },
        new AvailableItem
        {
            Id = Guid.Parse("c0000000-0000-0000-0000-00000000000b"), CampaignId = Campaign.SrdId,
            Category = "Wand", MagicItemId = WandOfMagicMissiles,
            Label = "Wand of Magic Missiles", Description = "A short wand, notched along its length.", Weight = 1,
        },
        new AvailableItem
        {
            Id = Guid.Parse("c0000000-0000-0000-0000-00000000000c"), CampaignId = Campaign.SrdId,
            Category = "Weapon", MagicItemId = WeaponPlusOne,
            Label = "Weapon, +1", Description = "Any weapon, made better than it was. Rename it for whichever one this is.", Weight = 0,
        },
    ];

    /// <summary>
    /// Inserts only what is missing and never updates or deletes a row. Calling it again after a
    /// full run finds every id present and returns after the two id queries.
    /// </summary>
    public static void EnsureAll(GameDb db)
    {
        // IgnoreQueryFilters lets the check see rows that a global query filter would hide, so
        // such a row still counts as present and is not added a second time under the same key.
        // ToHashSet pulls every id in the table into memory for the lookups below.
        var haveMagic = db.MagicItems.IgnoreQueryFilters().Select(m => m.Id).ToHashSet();
        var haveItems = db.AvailableItems.IgnoreQueryFilters().Select(i => i.Id).ToHashSet();
        // Matching is by Id only, so a stored row with the same id is skipped even if its fields
        // differ from the entry here. For example, with all twelve magic items and shop entries
        // one to eleven already stored, magic is empty and items holds only the "Weapon, +1"
        // entry.
        var magic = All.Where(m => !haveMagic.Contains(m.Id)).ToArray();
        var items = Items.Where(i => !haveItems.Contains(i.Id)).ToArray();
        // Returns only when both lists are empty. In the example above, items has one entry, so
        // the method goes on, adds an empty range of magic items, and saves.
        if (magic.Length == 0 && items.Length == 0) return;
        db.MagicItems.AddRange(magic);
        // This save runs even when magic is empty, and like any SaveChanges call it also writes
        // any other changes that db is already tracking.
        db.SaveChanges();
        // AvailableItem.MagicItemId references MagicItem.Id, so the grimoire goes first.
        db.AvailableItems.AddRange(items);
        // If this second save fails after the first has succeeded, the magic items stay stored. A
        // later call then finds them in haveMagic and adds only the missing shop entries.
        db.SaveChanges();
    }
}

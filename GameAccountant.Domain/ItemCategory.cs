namespace GameAccountant.Domain;
/// <summary>
/// Known item categories. The category is carried as a plain string label on Item, and nothing
/// enforces this set.
/// </summary>
public static class ItemCategory
{
    /// <summary>
    /// Category is stored as a plain label, so a renamed constant no longer matches rows already
    /// saved under the old text.
    /// </summary>
    public const string AdventuringGear = "Adventuring Gear";
    public const string Ammunition = "Ammunition";
    public const string Armor = "Armor";
    public const string EquipmentPack = "Equipment Pack";
    public const string Mount = "Mount";
    public const string Poison = "Poison";
    public const string SpellcastingFocus = "Spellcasting Focus";
    public const string Tool = "Tool";
    public const string Vehicle = "Vehicle";
    public const string Weapon = "Weapon";

    /// <summary>
    /// Unsorted is kept out of All, so loops over All never produce the fallback bucket.
    /// </summary>
    public const string Unsorted = "Unsorted";

    /// <summary>
    /// The canonical list. "Unsorted" is deliberately not included — it
    /// is the bucket for uncategorized/unrecognized items.
    /// </summary>
    public static readonly string[] All =
    {
        AdventuringGear, Tool, Weapon, Armor, Ammunition,
        EquipmentPack, SpellcastingFocus, Mount, Vehicle, Poison,
    };
}

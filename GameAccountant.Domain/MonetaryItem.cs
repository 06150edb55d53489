namespace GameAccountant.Domain;
/// <summary>
/// A type of monetary item (copper, silver, electrum, gold, platinum) in the game world.
/// <para>
/// Baseline rows have a fixed, deterministic GUID (see well-known IDs below).
/// </para>
/// </summary>
public class MonetaryItem : ISyncable
{
    /// <summary>
    /// The coin IDs below are fixed baseline GUIDs. Balances and transactions reference them by ID,
    /// not by label.
    /// </summary>
    public Guid Id { get; set; }

    // --- Well-known baseline IDs ---
    public static readonly Guid CopperId   = Guid.Parse("b1000000-0000-0000-0000-000000000001");
    /// <summary>
    /// The "b1000000" prefix numbers the coins from smallest to largest in the order listed.
    /// </summary>
    public static readonly Guid SilverId   = Guid.Parse("b1000000-0000-0000-0000-000000000002");
    public static readonly Guid ElectrumId = Guid.Parse("b1000000-0000-0000-0000-000000000003");
    public static readonly Guid GoldId     = Guid.Parse("b1000000-0000-0000-0000-000000000004");
    public static readonly Guid PlatinumId = Guid.Parse("b1000000-0000-0000-0000-000000000005");

    /// <summary>
    /// CopperValue converts to copper by multiplication. For example, if gold's CopperValue is 100,
    /// then 3 gold equals 300 copper. It is an int, so large quantities times large multipliers can
    /// overflow.
    /// </summary>
    public string Label        { get; set; } = string.Empty;
    public string Abbreviation { get; set; } = string.Empty;

    /// <summary>Conversion multiplier relative to the smallest denomination (copper = 1).</summary>
    public int    CopperValue  { get; set; }

    /// <summary>
    /// These are synced metadata like the other types.
    /// </summary>
    public DateTime CreatedUtc  { get; set; }
    public DateTime UpdatedUtc  { get; set; }
    public Guid     OriginNodeId { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

using GameAccountant.Domain;

namespace GameAccountant.Data.SeedData;

/// <summary>
/// The seven parts of the Open5e spell corpus that <see cref="Open5eSpellSeedData.All"/> joins. None ships
/// spells yet; an entry carries CampaignId = Campaign.Open5eId, since the Open5e pass does not stamp one.
/// </summary>
public static partial class Open5eSpellSeedData
{
    public static class Part1 { public static readonly Spell[] All = []; }

    public static class Part2 { public static readonly Spell[] All = []; }

    public static class Part3 { public static readonly Spell[] All = []; }

    public static class Part4 { public static readonly Spell[] All = []; }

    public static class Part5 { public static readonly Spell[] All = []; }

    public static class Part6 { public static readonly Spell[] All = []; }

    public static class Part7 { public static readonly Spell[] All = []; }
}

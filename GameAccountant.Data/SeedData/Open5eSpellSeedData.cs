using System.Linq;
using GameAccountant.Domain;

namespace GameAccountant.Data.SeedData
{
    /// <summary>
    /// Open 5e spell data — divided across the split seed files (Open5eSpellSeedData.Part1–Part7).
    /// </summary>
    public static partial class Open5eSpellSeedData
    {
        /// <summary>All Open 5e spells from all 7 parts.</summary>
        public static readonly Spell[] All =
            Part1.All.Concat(Part2.All)
                      .Concat(Part3.All)
                      .Concat(Part4.All)
                      .Concat(Part5.All)
                      .Concat(Part6.All)
                      .Concat(Part7.All)
                      .ToArray();
    }
}

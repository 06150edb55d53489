using GameAccountant.Domain;

namespace GameAccountant.Data.SeedData;

public static partial class Open5eMonsterRollSeedData
{
    /// <summary>
    /// Seed rows with fixed keys so the store can insert them deterministically; Id here must
    /// match the RollDefinitionId used by the parts below.
    /// </summary>
    public static readonly RollDefinition[] Definitions = 
    [
        new RollDefinition(){ Id = Guid.Parse("f3000000-0000-0000-0000-000000000002") , Label = "Roll to Hit" },

    ];
    /// <summary>
    /// Both parts belong to that definition. Order (0 then 5) sets the order they are applied in
    /// when the roll is resolved.
    /// </summary>
    public static readonly RollPart[] Parts = 
    [
        new RollPart(){ Id = Guid.Parse("f4000000-0000-0000-0000-000000000004") , RollDefinitionId = Guid.Parse("f3000000-0000-0000-0000-000000000002") , Order = 0 , FlatBonus = 0 },
        new RollPart(){ Id = Guid.Parse("f4000000-0000-0000-0000-000000000005") , RollDefinitionId = Guid.Parse("f3000000-0000-0000-0000-000000000002") , Order = 5 , FlatBonus = 1 },
    ];
 
}

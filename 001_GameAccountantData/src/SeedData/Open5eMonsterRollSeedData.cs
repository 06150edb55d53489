using GameAccountant.Data.Storage;
using GameAccountant.Domain;

namespace GameAccountant.Data.SeedData;

public static partial class Open5eMonsterRollSeedData
{
    /// <summary>
    /// Seed rows with fixed keys so the store can insert them deterministically; RollId 2 here must
    /// match the RollId used by the parts below.
    /// </summary>
    public static readonly RollDefinition[] Definitions = 
    [
        new RollDefinition(){ RollId = 2 , EncounterId = 1 , TemplateRollName = "Roll to Hit" , ResolveMode = ValueResolveMode.Add, RequiredRoll = 20, FailureResultText = "Fail", SuccessResultText = "Successfully hit" , SortOrder = 0 , RollOwnerType = RollOwnerType.Unit },

    ];
    /// <summary>
    /// Both parts belong to RollId 2. OperationOrder (0 then 5) sets the order they are applied in
    /// when the roll is resolved.
    /// </summary>
    public static readonly RollPart[] Parts = 
    [
        new RollPart(){ RollPartId = 4 , RollId = 2 , SourceKind = RollPartSource.ModifierStatus, EffectMode = ValueEffectMode.Flat, OperationOrder = 0 , FixedAmount = 0 , StatusStatId = 1 , StatusStatModifier = 2 , ModifierSourceType = UnitModifierSourceType.Trained, ItemSource = null },
        new RollPart(){ RollPartId = 5 , RollId = 2 , SourceKind = RollPartSource.Multiplier, EffectMode = ValueEffectMode.Flat, OperationOrder = 5 , FixedAmount = 1 , StatusStatId = 1 , StatusStatModifier = 3 , ModifierSourceType = UnitModifierSourceType.Status, ItemSource = null },
    ];
 
}

using GameAccountant.Domain;

namespace GameAccountant.Data.SeedData;

/// <summary>
/// Canonical class feature definitions used to seed the data store.
/// </summary>
public static partial class ClassFeatureSeedData
{
    /// <summary>
    /// Readonly fixes only the array reference; its elements can still be replaced.
    /// </summary>
    public static readonly ClassFeature[] All = [];
}

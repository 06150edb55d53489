using System;

namespace GameAccountant.ViewModels
{
    /// <summary>
    /// Where a sheet being imported should land: a name to show and an optional character id.
    /// </summary>
    public sealed record ImportTarget(string Display, Guid? CharacterId);
}

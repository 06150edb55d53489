using GameAccountant.Data;
using GameAccountant.Domain;

namespace GameAccountant.ViewModels;

/// <summary>
/// A campaign's player characters: its actors of that type that have a sheet, in name order, as
/// the character menus, the bank, the inventory and the encounter list them.
/// </summary>
internal static class CampaignCharacters
{
    internal static List<Actor> Of(GameDb db, Guid campaignId) =>
        db.Actors
            .Where(a => a.CampaignId == campaignId && a.ActorTypeId == ActorType.PlayerCharacterId
                        && db.GameCharacters.Any(g => g.ActorId == a.Id))
            .OrderBy(a => a.Label)
            .ToList();
}

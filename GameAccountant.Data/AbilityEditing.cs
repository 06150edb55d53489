using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>The abilities a campaign keeps, as the keys ("Str".."Cha") a character sheet names them by.</summary>
public static class AbilityEditing
{
    /// <summary>One ability a sheet may fill in.</summary>
    public sealed record SheetKey(string Key);

    /// <summary>
    /// The campaign's live abilities that a sheet knows, in the campaign's order. A campaign that
    /// keeps none yet takes all six: its characters' scores are made on first use
    /// (<see cref="CharacterEditing.AbilityRowFor"/>), so a fresh campaign would otherwise take none.
    /// </summary>
    public static IReadOnlyList<SheetKey> SheetKeys(GameDb db, Guid campaignId)
    {
        ArgumentNullException.ThrowIfNull(db);
        var kept = db.CampaignAbilities.AsNoTracking().Where(a => a.CampaignId == campaignId)
            .OrderBy(a => a.Ordinal).Select(a => a.Label).ToList();
        return (kept.Count == 0 ? Ability.All : kept.Where(Ability.All.Contains)).Select(k => new SheetKey(k)).ToList();
    }
}

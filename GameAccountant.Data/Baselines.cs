/*
 * Finds another campaign flagged IsBaseline that shares the given campaign's ruleset;
 * ReadSourceFor falls back to Campaign.SrdId when there is none.
 */
using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data
{
    public static class Baselines
    {
        public static Guid? SourceFor(GameDb db, Guid campaignId)
        {
            ArgumentNullException.ThrowIfNull(db);

            // Tracked entities are checked first so an unsaved campaign still resolves; otherwise
            // Single throws unless exactly one stored row matches.
            var here = db.Campaigns.Local.FirstOrDefault(c => c.Id == campaignId)
                       ?? db.Campaigns.AsNoTracking().Single(c => c.Id == campaignId);

            return db.Campaigns.AsNoTracking()
                .Where(c => c.IsBaseline && c.RulesetId == here.RulesetId && c.Id != campaignId)
                .Select(c => (Guid?)c.Id)
                .FirstOrDefault();
        }

        public static Guid ReadSourceFor(GameDb db, Guid campaignId)
            => SourceFor(db, campaignId) ?? Campaign.SrdId;
    }
}

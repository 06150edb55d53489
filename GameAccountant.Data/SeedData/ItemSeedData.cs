/*
 * Brings the AvailableItems table in line with the seed arrays in two steps. First it inserts any
 * entry from All or Srd52 whose Id has never been stored and whose label no undeleted row uses.
 * Then it fills in Category and Kind on stored rows whose Category is empty, taking them from a
 * matching seed entry or from the linked magic item. The database is written once, at the end, and
 * only if either step changed something.
 */
namespace GameAccountant.Data.SeedData;

using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

public static partial class ItemSeedData
{
    /// <summary>
    /// Callers do not need to save afterwards; the method saves for itself, and only when it added
    /// or changed a row.
    /// </summary>
    public static void EnsureAll(GameDb db)
    {
        // IgnoreQueryFilters includes soft-deleted rows, so a seed item whose row was ever stored,
        // deleted or not, is never inserted again under the same Id.
        var liveIds = db.AvailableItems.IgnoreQueryFilters()
            .Select(i => i.Id).ToHashSet();
        // Only undeleted rows block by label. For example, a live row labelled "Torch" stops the
        // seed Torch from being inserted, but once that row's DeletedUtc is set, the seed Torch is
        // inserted on the next run if its Id is still absent. The comparison is exact and
        // case-sensitive.
        var liveLabels = db.AvailableItems.IgnoreQueryFilters()
            .Where(i => i.DeletedUtc == null)
            .Select(i => i.Label).ToHashSet();
        bool added = false;
        // All is enumerated before Srd52, so when the two arrays share a label, the All entry is
        // the one inserted.
        foreach (var item in All.Concat(Srd52))
            if (!liveIds.Contains(item.Id) && !liveLabels.Contains(item.Label))
            {
                db.AvailableItems.Add(item);
                // Recording the label straight away stops a later seed entry with the same label
                // from also being inserted in this run.
                liveLabels.Add(item.Label);
                added = true;
            }

        // This runs on every call, even when nothing was inserted. Its queries read the database,
        // so items added above but not yet saved are not part of the backfill.
        added |= SortOntoShelves(db);
        if (added) db.SaveChanges();
    }

    /// <summary>
    /// Returns true when at least one stored row with an empty Category was given a Category. The
    /// change is written only by the SaveChanges call in EnsureAll.
    /// </summary>
    private static bool SortOntoShelves(GameDb db)
    {
        // IgnoreQueryFilters means soft-deleted rows get their Category backfilled as well.
        var stock = db.AvailableItems.IgnoreQueryFilters()
            .Where(i => i.Category == "").ToList();
        // Returning early skips building the two lookup tables when there is nothing to fill in.
        if (stock.Count == 0) return false;
        // Only seed entries with a non-empty Category can act as a source. ToDictionary throws an
        // ArgumentException if two entries across the three arrays share an Id.
        var canned = All.Concat(Srd52).Concat(MagicItemSeedData.Items)
            .Where(i => i.Category.Length > 0).ToDictionary(i => i.Id);
        // Maps every magic item, including soft-deleted ones, to its Category. This is used for
        // rows that are not seed items but point at a magic item.
        var typed = db.MagicItems.IgnoreQueryFilters()
            .ToDictionary(m => m.Id, m => m.Category);
        bool any = false;
        foreach (var item in stock)
        {
            // A matching seed Id takes precedence over the linked magic item, and it overwrites
            // Kind as well. When the seed entry leaves Kind unset, the row's Kind is replaced with
            // that default.
            if (canned.TryGetValue(item.Id, out var shape))
            {
                item.Category = shape.Category;
                item.Kind = shape.Kind;
            }
            else if (item.MagicItemId is { } mid && typed.TryGetValue(mid, out var shelf))
                item.Category = shelf;
            else continue;
            // A row with no seed match and no matching MagicItemId keeps its empty Category. It
            // will be picked up again on every later call.
            any = true;
        }
        return any;
    }
}

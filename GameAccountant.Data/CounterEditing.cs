using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// Adding and removing a character's counters, for the settings-screen
/// counters panels.
///
/// Counters are soft-deleted: a counter that was removed keeps its row, and so
/// keeps its name. Adding a counter therefore finds the counter first and only
/// creates one when there is nothing under that name, bringing a removed one
/// back otherwise.
///
/// The lookups check the change tracker's local cache before the database: a
/// counter created this session and not yet saved is in Local but invisible to
/// a query.
/// </summary>
public static class CounterEditing
{
    /// <summary>Adds a counter on <paramref name="displayTab"/> - or gives the counter the player
    /// removed earlier under that exact name back, resetting it to zero.</summary>
    public static Counter Add(GameDb db, Guid actorId, string label, string displayTab)
    {
        ArgumentNullException.ThrowIfNull(db);
        // The name is trimmed before lookup and storage, so "Ki " and "Ki" are the same counter; a
        // null label throws here.
        string trimmed = label.Trim();
        Counter? existing = Find(db, actorId, trimmed);
        // A live counter found under the name is returned as it is, with its value and tab
        // untouched.
        if (existing is null)
        {
            existing = new Counter
            {
                Id = Guid.CreateVersion7(),
                ActorId = actorId,
                Label = trimmed,
                ShortLabel = trimmed,
                DisplayTab = displayTab,
            };
            db.Counters.Add(existing);
        }
        else if (existing.DeletedUtc is not null)
        {
            existing.DeletedUtc = null;
            // A restored counter starts from zero rather than the value it had when removed.
            existing.CounterValue = 0;
            existing.DisplayTab = displayTab;
        }
        return existing;
    }

    /// <summary>Soft-deletes a counter - its row stays, and re-adding the same name later brings
    /// that row back. References to the counter are tidied first through
    /// <see cref="InventoryCounters.Released"/>.</summary>
    public static void Remove(GameDb db, Counter counter)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentNullException.ThrowIfNull(counter);
        // References are released before the counter is marked deleted.
        InventoryCounters.Released(db, counter);
        counter.DeletedUtc = DateTime.UtcNow;
    }

    /// <summary>Whether <paramref name="label"/> is already used by another counter of the same
    /// character as <paramref name="renaming"/>; the counter's own name does not count.</summary>
    public static bool NameTaken(GameDb db, Counter renaming, string label)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentNullException.ThrowIfNull(renaming);
        string trimmed = label.Trim();
        // Local catches unsaved counters but skips ones removed this session; the database query,
        // through the default filter, only sees saved ones. A soft-deleted name still holds its
        // row, but is not reported as taken.
        return db.Counters.Local.Any(c => c.Id != renaming.Id && c.ActorId == renaming.ActorId && c.Label == trimmed && c.DeletedUtc is null)
            || db.Counters.Any(c => c.Id != renaming.Id && c.ActorId == renaming.ActorId && c.Label == trimmed);
    }

    /// <summary>The reset-types a counter defines a schedule with, for the schedule combo box: the
    /// campaign's own, then - unless the campaign is the SRD's - the SRD's, without repeating a name,
    /// ordered by name.</summary>
    public static List<CounterResetType> ResetChoices(GameDb db, Guid campaignId)
    {
        ArgumentNullException.ThrowIfNull(db);
        List<CounterResetType> own = db.CounterResetTypes.AsNoTracking()
            .Where(t => t.CampaignId == campaignId)
            .ToList();
        // Labels are compared exactly, so a campaign type that differs only in case does not hide
        // the SRD one.
        var taken = new HashSet<string>();
        foreach (string label in own.Select(t => t.Label))
        {
            taken.Add(label);
        }
        // For the SRD campaign itself, its types are already in own and would otherwise be listed
        // twice.
        IEnumerable<CounterResetType> fromSrd = campaignId == Campaign.SrdId
            ? Array.Empty<CounterResetType>()
            : db.CounterResetTypes.AsNoTracking()
                .Where(t => t.CampaignId == Campaign.SrdId)
                .AsEnumerable()
                .Where(t => !taken.Contains(t.Label));
        return own.Concat(fromSrd).OrderBy(t => t.Label).ToList();
    }

    /// <summary>The counter with this name for a character that is not deleted, or - to be reused -
    /// one of the same name that is.</summary>
    private static Counter? Find(GameDb db, Guid actorId, string label) =>
        db.Counters.Local.FirstOrDefault(c => c.ActorId == actorId && c.Label == label && c.DeletedUtc is null)
        ?? db.Counters.FirstOrDefault(c => c.ActorId == actorId && c.Label == label)
        ?? db.Counters.Local.FirstOrDefault(c => c.ActorId == actorId && c.Label == label)
        ?? db.Counters.IgnoreQueryFilters().FirstOrDefault(c => c.ActorId == actorId && c.Label == label);
}

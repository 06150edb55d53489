using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// The item-inventory counters mirror: a live entry carries a
/// counter named after its label, so a change of the counter's value is a change of the
/// entry's count, and the other way round.
/// </summary>
public static class InventoryCounters
{
    /// <summary>Gives an entry its counter, the one carrying its label (opening it if need be).</summary>
    public static Counter Track(GameDb db, InventoryItem item)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentNullException.ThrowIfNull(item);

        // Counters are matched by actor and exact label, so a renamed item would open a new
        // counter rather than reuse the old one.
        var counter = Find(db, item.ActorId, item.Label);
        if (counter is null)
        {
            counter = new Counter
            {
                Id = Guid.CreateVersion7(),
                ActorId = item.ActorId,
                Label = item.Label,
                ShortLabel = item.Label,
                CounterValue = item.Count,
                DisplayTab = Classify(item.Label),
            };
            db.Counters.Add(counter);
        }
        else if (counter.DeletedUtc is not null)
        {
            // One set aside earlier: it returns carrying the entry's count.
            counter.DeletedUtc = null;
            // A returning counter takes the entry's count, discarding whatever value it held when
            // it was set aside.
            counter.CounterValue = item.Count;
        }
        else
        {
            // A live counter wins over the entry: the entry takes the counter's value, truncated
            // from the counter's type to int.
            item.Count = (int)counter.CounterValue;
        }

        item.CounterId = counter.Id;

        return counter;
    }

    /// <summary>
    /// Detaches an entry from its counter, bringing the entry what the counter carried and
    /// setting the counter aside, never deleting it, to return when an item of the same
    /// label does.
    /// </summary>
    public static void Untrack(GameDb db, InventoryItem item)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentNullException.ThrowIfNull(item);

        var counter = Counter(db, item.CounterId);
        if (counter is not null)
        {
            // The entry keeps the counter's last value, so the count is not lost when the link
            // goes.
            item.Count = (int)counter.CounterValue;
            counter.DeletedUtc = DateTime.UtcNow;
        }

        item.CounterId = null;
    }

    /// <summary>A counter set aside detaches the entries linked to it, leaving them its value.</summary>
    public static void Released(GameDb db, Counter counter)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentNullException.ThrowIfNull(counter);

        // Set-aside entries are included, so none keeps a link to a counter no longer live.
        foreach (var item in db.InventoryItems.IgnoreQueryFilters().Where(i => i.CounterId == counter.Id).ToList())
        {
            item.Count = (int)counter.CounterValue;
            item.CounterId = null;
        }
    }

    /// <summary>The sheet tab an item's counter is grouped under, by the item's kind.</summary>
    public static string Classify(string label)
    {
        // Health words are tested before Potion, so "Potion of Hit Dice" still lands in Health.
        if (Mentions(label, "Hit Dice") || Mentions(label, "Death Save"))
        {
            return "Health";
        }

        if (Mentions(label, "Potion"))
        {
            // A potion goes to Health only if it mentions Heal or is exactly "Potions"; "Potion of
            // Speed" gives AtEase.
            return Mentions(label, "Heal") || label.Trim().Equals("Potions", StringComparison.OrdinalIgnoreCase)
                ? "Health"
                : "AtEase";
        }

        // Anything unmatched, including an empty label, goes to Combat.
        return Mentions(label, "Ration") ? "AtEase" : "Combat";
    }

    /// <summary>Whether a counter label mentions a stem at a word's start.</summary>
    private static bool Mentions(string label, string stem)
    {
        for (var at = label.IndexOf(stem, StringComparison.OrdinalIgnoreCase);
             at >= 0;
             at = label.IndexOf(stem, at + 1, StringComparison.OrdinalIgnoreCase))
        {
            // A match counts only at a word's start: "Rations" matches Ration, "Operation" does
            // not; a later occurrence is still tried.
            if (at == 0 || !char.IsLetter(label[at - 1]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>The counter behind an id, set-aside ones included.</summary>
    private static Counter? Counter(GameDb db, Guid? id)
        => id is { } found
            ? db.Counters.Local.FirstOrDefault(c => c.Id == found)
              ?? db.Counters.IgnoreQueryFilters().FirstOrDefault(c => c.Id == found)
            : null;

    /// <summary>The counter of an actor and label, set-aside ones included.</summary>
    private static Counter? Find(GameDb db, Guid ownerId, string label)
        => db.Counters.Local.FirstOrDefault(c => c.ActorId == ownerId && c.Label == label)
           ?? db.Counters.IgnoreQueryFilters()
               .FirstOrDefault(c => c.ActorId == ownerId && c.Label == label);

    /// <summary>Posts a changed counter onto its linked entry.</summary>
    public static void MatchInventory(GameDb db, Counter counter)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentNullException.ThrowIfNull(counter);

        var item = db.InventoryItems.Local.FirstOrDefault(i => i.CounterId == counter.Id)
            ?? db.InventoryItems.IgnoreQueryFilters().FirstOrDefault(i => i.CounterId == counter.Id);
        // Only a differing value is written, so an unchanged counter leaves the entry unmodified
        // in the change tracker.
        if (item is not null && item.Count != counter.CounterValue)
        {
            item.Count = (int)counter.CounterValue;
        }
    }

    /// <summary>Posts a changed entry onto its linked counter.</summary>
    public static void MatchCounter(GameDb db, InventoryItem item)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentNullException.ThrowIfNull(item);

        // An entry with no counter has nothing to mirror.
        if (item.CounterId is not { } id)
        {
            return;
        }

        var counter = db.Counters.Local.FirstOrDefault(c => c.Id == id)
            ?? db.Counters.IgnoreQueryFilters().FirstOrDefault(c => c.Id == id);
        // A missing counter id is ignored rather than treated as an error.
        if (counter is not null && counter.CounterValue != item.Count)
        {
            counter.CounterValue = item.Count;
        }
    }
}

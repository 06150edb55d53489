using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// An actor's owned goods: giving items, the campaign item library, and removing entries.
/// </summary>
public static class Inventory
{
    /// <summary>
    /// Gives an actor an item, accumulating onto a live entry of the same label.
    /// </summary>
    public static InventoryItem Give(GameDb db, Guid actorId, string label, string description,
        double weight, int costCopper, Guid? magicItemId = null)
    {
        ArgumentNullException.ThrowIfNull(db);
        var trimmed = label.Trim();
        if (trimmed.Length == 0)
        {
            throw new ArgumentException("An item needs a name.", nameof(label));
        }

        // A named magic item comes with the number of charges its catalog entry carries.
        var charges = magicItemId is { } itemId
            ? db.MagicItems.AsNoTracking().SingleOrDefault(m => m.Id == itemId)?.Charges ?? 0
            : 0;

        // Local is checked first so an entry added but not yet saved in this context is found and
        // counted onto, not duplicated.
        var existing = db.InventoryItems.Local.FirstOrDefault(i => i.ActorId == actorId && i.Label == trimmed)
            ?? db.InventoryItems.IgnoreQueryFilters().FirstOrDefault(i => i.ActorId == actorId && i.Label == trimmed);
        if (existing is not null)
        {
            // A set-aside entry's old count and charges are dropped; Count is zeroed so the
            // increment below leaves it at exactly one.
            if (existing.DeletedUtc is not null)
            {
                // A set-aside entry of the same label returns, taking on what the new item carries.
                existing.DeletedUtc = null;
                existing.Count = 0;
                existing.Description = description;
                existing.Weight = weight;
                existing.CostCopper = costCopper;
                existing.MagicItemId = magicItemId;
                existing.ChargesRemaining = charges;
            }

            // Each Give adds one, whatever the item's weight or cost; an existing live entry keeps
            // its own description and charges.
            existing.Count++;
            // The linked counter must follow the new count before saving, or the sheet and
            // inventory would disagree.
            InventoryCounters.MatchCounter(db, existing);
            db.SaveChanges();
            return existing;
        }

        // A new entry gets no CounterId here; it has a counter only once Track is called for it.
        var item = new InventoryItem
        {
            Id = Guid.CreateVersion7(),
            ActorId = actorId,
            Label = trimmed,
            Description = description,
            Weight = weight,
            CostCopper = costCopper,
            Count = 1,
            MagicItemId = magicItemId,
            ChargesRemaining = charges,
        };
        db.InventoryItems.Add(item);
        db.SaveChanges();
        return item;
    }

    /// <summary>Adds an item to the campaign library, unless its name is already there.</summary>
    public static bool AddToLibrary(GameDb db, Guid campaignId, string label, string description,
        double weight, int costCopper)
    {
        ArgumentNullException.ThrowIfNull(db);
        var trimmed = label.Trim();
        // The label match ignores campaign id, so a name in any campaign's library counts as
        // already there.
        var existing = db.AvailableItems.Local.FirstOrDefault(i => i.Label == trimmed)
            ?? db.AvailableItems.IgnoreQueryFilters().FirstOrDefault(i => i.Label == trimmed);
        if (existing is not null)
        {
            // A live entry of the same name means nothing changes and false is returned.
            if (existing.DeletedUtc is null)
            {
                return false;
            }

            // A set-aside entry is restored with its old description, weight and cost; the values
            // passed in are not applied.
            existing.DeletedUtc = null;
        }
        else
        {
            db.AvailableItems.Add(new AvailableItem
            {
                Id = Guid.CreateVersion7(),
                CampaignId = campaignId,
                Label = trimmed,
                Description = description,
                Weight = weight,
                CostCopper = costCopper,
            });
        }

        db.SaveChanges();

        return true;
    }

    /// <summary>Removes an entry from the inventory, setting its counter aside with it.</summary>
    public static void Remove(GameDb db, InventoryItem item)
    {
        ArgumentNullException.ThrowIfNull(db);
        ArgumentNullException.ThrowIfNull(item);

        // Untrack runs first so the entry keeps the counter's last value as its count before it is
        // set aside.
        InventoryCounters.Untrack(db, item);
        item.DeletedUtc = DateTime.UtcNow;
        db.SaveChanges();
    }
}

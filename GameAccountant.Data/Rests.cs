using GameAccountant.Domain;
using GameAccountant.Engine;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// The rests: short rest, long rest and dawn refill an actor's counters by their reset types' switches, and the
/// rests are recorded in the actor's log.
/// </summary>
public static class Rests
{
    /// <summary>
    /// A short rest: the counters whose reset types say so refill, and the rest goes in the log.
    /// </summary>
    public static ActionOutcome ShortRest(GameDb db, Guid actorId)
    {
        ArgumentNullException.ThrowIfNull(db);

        // Single throws when the actor id is unknown, before anything is refilled or logged.
        var label = db.Actors.AsNoTracking().Where(a => a.Id == actorId).Select(a => a.Label).Single();
        var lines = Refill(db, actorId, t => t.ResetOnShort);
        var result = new ActionOutcome(
            lines.Count == 0 ? $"{label} takes a short rest. Nothing on the sheet waits on one." : $"{label} takes a short rest.  \n" + string.Join("  \n", lines),
            "**Short rest**",
            string.Empty,
            "Short rest"
        );
        // The refill changes are left for the log append to save; this method does not save on its
        // own.
        GameLog.Append(db, actorId, result);

        return result;
    }

    /// <summary>
    /// A long rest: HP to full, temp HP cleared, and the counters whose reset type refills on a long or a short
    /// rest refilled.
    /// </summary>
    public static ActionOutcome LongRest(GameDb db, Guid actorId)
    {
        ArgumentNullException.ThrowIfNull(db);

        var actor = db.Actors.Single(a => a.Id == actorId);
        var character = db.GameCharacters.FirstOrDefault(c => c.ActorId == actorId);
        var lines = new List<string>();

        if (actor.Damage > 0)
        {
            // Healing by the full damage brings damage to zero, so hit points end at their max.
            HitPoints.Heal(actor, actor.Damage);
            lines.Add("Hit points back to full.");
        }

        if (character is not null && character.TempHp > 0)
        {
            character.TempHp = 0;
            lines.Add("Temporary hit points expire.");
        }

        // A long rest also covers what a short rest would refill, so a short-rest counter refills
        // here too.
        lines.AddRange(Refill(db, actorId, t => t.ResetOnLong || t.ResetOnShort));

        var result = new ActionOutcome(
            lines.Count == 0 ? $"{actor.Label} finishes a long rest, already whole." : $"{actor.Label} finishes a long rest.  \n" + string.Join("  \n", lines),
            "**Long rest**",
            string.Empty,
            "Long rest"
        );
        GameLog.Append(db, actorId, result);

        return result;
    }

    /// <summary>
    /// A new day: every actor of the campaign has the counters whose reset type says &ldquo;dawn&rdquo; refilled,
    /// in one save, and one summary line comes back.
    /// </summary>
    public static string Dawn(GameDb db, Guid campaignId)
    {
        ArgumentNullException.ThrowIfNull(db);

        var actors = db.Actors.AsNoTracking().Where(a => a.CampaignId == campaignId).ToDictionary(a => a.Id, a => a.Label);
        var lines = new List<string>();

        foreach (var actorId in actors.Keys)
        {
            foreach (var line in Refill(db, actorId, t => t.ResetOnDawn))
            {
                lines.Add(actors[actorId] + ": " + line);
            }
        }

        // One save for the whole campaign: every actor's refills and inventory mirrors land
        // together, and Dawn writes no log entries.
        db.SaveChanges();

        return lines.Count == 0 ? "Dawn comes; nothing was waiting on it." : "Dawn comes. " + string.Join(" ", lines);
    }

    /// <summary>
    /// Refills one actor's counters whose reset types satisfy the predicate: by the regain roll when one is set
    /// (added to the current, clamped to the max), otherwise up to the max. Counters already at max are left alone.
    /// </summary>
    private static List<string> Refill(GameDb db, Guid actorId, Func<CounterResetType, bool> applies)
    {
        // The predicate is a plain delegate, so the reset types are loaded and filtered in memory
        // rather than in SQL.
        var matching = db.CounterResetTypes.AsNoTracking().ToList().Where(applies).Select(t => t.Id).ToHashSet();
        var lines = new List<string>();

        // Sorting by label keeps the report lines in a stable order from rest to rest.
        foreach (var counter in db.Counters.Where(c => c.ActorId == actorId && c.CounterResetTypeId != null)
            .OrderBy(c => c.Label).ToList())
        {
            if (counter.CounterResetTypeId is not Guid resetTypeId || !matching.Contains(resetTypeId))
            {
                continue;
            }

            var line = RefillOne(counter);
            if (line is not null)
            {
                // The refilled counter is mirrored back into the actor's inventory.
                InventoryCounters.MatchInventory(db, counter);
                lines.Add(line);
            }
        }

        return lines;
    }

    /// <summary>One counter's refill; the line describes what changed, null when nothing did.</summary>
    private static string? RefillOne(Counter counter)
    {
        var name = counter.ShortLabel.Length > 0 ? counter.ShortLabel : counter.Label;

        if (counter.RegainRoll.Trim().Length > 0)
        {
            // With a max set, a counter already full is left alone; with a max of zero or less, a
            // regain roll has no ceiling.
            if (counter.CounterMaxValue > 0 && counter.CounterValue >= counter.CounterMaxValue)
            {
                return null;
            }

            if (!RollExpression.TryRoll(counter.RegainRoll, out var regained, out var error))
            {
                return name + " could not regain: \"" + counter.RegainRoll + "\" would not roll.";
            }

            var gained = (long)regained.Value;
            // A negative roll counts as zero, so a regain never lowers a counter; with max 5,
            // value 3 and a roll of 4, the counter ends at 5.
            var after = Math.Min(counter.CounterMaxValue > 0 ? counter.CounterMaxValue : long.MaxValue, counter.CounterValue + Math.Max(0, gained));

            // A roll that adds nothing, such as zero, leaves the counter unchanged and produces no
            // line.
            if (after == counter.CounterValue)
            {
                return null;
            }

            counter.CounterValue = after;

            return $"{name} regains {gained} ({counter.RegainRoll}), now {after}.";
        }

        // Without a regain roll, a counter with no positive max has nothing to fill up to and is
        // skipped.
        if (counter.CounterMaxValue <= 0 || counter.CounterValue >= counter.CounterMaxValue)
        {
            return null;
        }

        counter.CounterValue = counter.CounterMaxValue;

        return $"{name} back to {counter.CounterMaxValue}.";
    }
}

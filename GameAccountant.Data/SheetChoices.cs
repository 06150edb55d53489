using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// Picking things that the sheet then rolls for: what is on your sheet as something to do (<see
/// cref="TakeUp"/>), and what spells you know and have prepared (<see cref="Learn"/>/<see cref="Prepare"/>).
///
/// Each is an upsert rather than a plain insert: taking up an action or a spell again revives what was
/// there, even a deleted row, rather than stacking up copies.  A <see cref="FavoredAction"/> is the thing
/// saying "this is on your sheet"; a <see cref="KnownSpell"/> is what you know, with whether you have it
/// prepared riding on the same row.
/// </summary>
public static class SheetChoices
{
    /// <summary>Puts an entry labelled <paramref name="label"/> on <paramref name="actorId"/>'s sheet, or revives
    /// the one already there, and sets its <paramref name="group"/>, <paramref name="kind"/>, condition, plan
    /// and counter either way.</summary>
    public static FavoredAction TakeUp(GameDb db, Guid actorId, string group, string kind, string label, string? conditionName = null, Guid? rollDefinitionId = null, string? counterLabel = null)
    {
        ArgumentNullException.ThrowIfNull(db);

        // The Local set is checked first so an entry added earlier in the same unsaved context is
        // reused rather than added twice; IgnoreQueryFilters then finds deleted rows to revive. A new
        // entry takes the next ranking in its group, so it stands last.
        var action = db.FavoredActions.Local.FirstOrDefault(a => a.ActorId == actorId && a.Label == label)
            ?? db.FavoredActions.IgnoreQueryFilters().FirstOrDefault(a => a.ActorId == actorId && a.Label == label)
            ?? db.FavoredActions.Add(new FavoredAction { Id = Guid.CreateVersion7(), ActorId = actorId, Label = label, CreatedUtc = DateTime.UtcNow,
                Ranking = db.FavoredActions.Where(a => a.ActorId == actorId && a.ActionGroup == group).Max(a => (int?)a.Ranking) + 1 ?? 0 }).Entity;

        // Every field is overwritten each time, so omitted optional arguments clear earlier values
        // to null.
        action.DeletedUtc = null;
        action.IsOnSheet = true;
        action.ActionGroup = group;
        action.Kind = kind;
        action.ConditionName = conditionName;
        action.RollDefinitionId = rollDefinitionId;
        action.CounterLabel = counterLabel;
        return action;
    }

    /// <summary>Marks a spell prepared or unprepared — adding the row if this character doesn't have it at
    /// all yet.  Preparing a spell that has no plan of its own points it at the shared
    /// <see cref="RollDefinition"/> of the same name in the Spell group, if there is one.</summary>
    public static KnownSpell Prepare(GameDb db, Guid actorId, Guid spellId, bool prepared)
    {
        ArgumentNullException.ThrowIfNull(db);

        // Same lookup order as TakeUp, so a forgotten spell comes back as its old row; a new one
        // takes the next ranking, as a new action does.
        var known = FindKnown(db, actorId, spellId)
            ?? db.KnownSpells.Add(new KnownSpell { Id = Guid.CreateVersion7(), ActorId = actorId, SpellId = spellId, CreatedUtc = DateTime.UtcNow,
                Ranking = db.KnownSpells.Where(k => k.ActorId == actorId).Max(k => (int?)k.Ranking) + 1 ?? 0 }).Entity;

        known.DeletedUtc = null;
        known.Prepared = prepared;

        // An existing plan is never replaced, and unpreparing never clears it.
        if (prepared && known.RollDefinitionId is null)
        {
            // Single throws when the spell id is unknown.
            var label = db.Spells.AsNoTracking().Where(s => s.Id == spellId).Select(s => s.Label).Single();
            // Only shared plans (no actor) count; if none match, the id stays null.
            known.RollDefinitionId = db.RollDefinitions.AsNoTracking()
                .Where(d => d.ActorId == null && d.Label == label && d.Group == "Spell")
                .Select(d => (Guid?)d.Id)
                .FirstOrDefault();
        }

        return known;
    }

    /// <summary>Learns a spell — a known row, not yet prepared: the same thing as
    /// <see cref="Prepare"/>`(…, false)`, since being learned is all a spell row in this schema is until
    /// someone prepares it.</summary>
    public static KnownSpell Learn(GameDb db, Guid actorId, Guid spellId)
    {
        ArgumentNullException.ThrowIfNull(db);

        var known = FindKnown(db, actorId, spellId)
            ?? db.KnownSpells.Add(new KnownSpell { Id = Guid.CreateVersion7(), ActorId = actorId, SpellId = spellId, CreatedUtc = DateTime.UtcNow }).Entity;

        known.DeletedUtc = null;
        // Learning again also unprepares a spell already prepared.
        known.Prepared = false;
        return known;
    }

    /// <summary>Forgets a spell — unpreparing it and marking its row deleted.</summary>
    public static void Unlearn(GameDb db, Guid actorId, Guid spellId)
    {
        ArgumentNullException.ThrowIfNull(db);

        // Forgetting a spell the actor never had does nothing; the row is kept and marked deleted
        // so it can be revived later.
        var known = FindKnown(db, actorId, spellId);
        if (known is not null)
        {
            known.Prepared = false;
            known.DeletedUtc = DateTime.UtcNow;
        }
    }

    private static KnownSpell? FindKnown(GameDb db, Guid actorId, Guid spellId)
        => db.KnownSpells.Local.FirstOrDefault(k => k.ActorId == actorId && k.SpellId == spellId)
            ?? db.KnownSpells.IgnoreQueryFilters().FirstOrDefault(k => k.ActorId == actorId && k.SpellId == spellId);
}

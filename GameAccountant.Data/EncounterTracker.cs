using GameAccountant.Domain;
using GameAccountant.Engine;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// Begins and runs encounters: enrolling the party, bringing in monsters as
/// their own actors, and stepping through the initiative order turn by turn.
/// </summary>
public static class EncounterTracker
{
    /// <summary>
    /// A new encounter with its party enrolled. Characters read as read-only
    /// inputs: enrolling rolls initiative and copies AC; nothing is written
    /// back to the actor or the character sheet.
    /// </summary>
    public static Encounter Begin(GameDb db, Guid campaignId, bool enrollParty = true, string label = "", string location = "")
    {
        ArgumentNullException.ThrowIfNull(db);

        // Encounters are numbered per campaign from 1; with none yet, Max over an empty set gives
        // null and the count starts at 0, so the first is number 1.
        var number = (db.Encounters.Where(n => n.CampaignId == campaignId).Max(n => (int?)n.Number)) ?? 0;
        var encounter = new Encounter
        {
            Id = Guid.CreateVersion7(),
            CampaignId = campaignId,
            Number = number + 1,
            Label = label.Trim(),
            GameLocation = location.Trim(),
            CurrentRound = 1,

            // An encounter begins at the campaign's current game time.
            GameTime = db.Campaigns.AsNoTracking().Single(c => c.Id == campaignId).GameTime,
            CreatedUtc = DateTime.UtcNow,
        };
        db.Encounters.Add(encounter);

        // The calendar is told before the party is enrolled; nothing is saved until the single
        // SaveChanges at the end, so encounter, calendar mark and enrollments land together.
        CalendarMapping.BeginEncounter(db, campaignId);

        if (enrollParty)
        {
            // Both sides are loaded into memory before the join, so every character row is read
            // and then matched to this campaign's active player characters by ActorId.
            var party = (from character in db.GameCharacters.AsNoTracking().ToList()
                         join actor in (from a in db.Actors.AsNoTracking()
                                        where a.CampaignId == campaignId && a.IsActive
                                            && a.ActorTypeId == ActorType.PlayerCharacterId
                                        select a).ToList()
                             on character.ActorId equals actor.Id
                         select (Actor: actor, Character: character)).ToList();

            // Each party member rolls its own initiative here; the Dexterity modifier is read from
            // the data set per actor, and AC comes from the character sheet.
            foreach (var (actor, character) in party)
            {
                Enroll(db, encounter.Id,
                    actor.Id, actor.Label,
                    RollInitiative(DexModifier(db, actor.Id)), character.ArmorClass);
            }
        }

        db.SaveChanges();
        return encounter;
    }

    /// <summary>
    /// Brings a monster into the encounter as its own actor: a snapshot of the
    /// data set, carrying real roll plans and favored actions so combat has them
    /// to draw on. Several can be brought at once, each numbered on from the ones
    /// already out.
    /// </summary>
    public static List<EncounterActor> Spawn(GameDb db, Guid encounterId, Guid monsterId, int count, bool hidden = false)
    {
        ArgumentNullException.ThrowIfNull(db);
        var encounter = db.Encounters.Single(n => n.Id == encounterId);
        var monster = db.Monsters.AsNoTracking().Single(m => m.Id == monsterId);
        var definitions = db.RollDefinitions.AsNoTracking()
            .Where(d => d.MonsterId == monsterId).OrderBy(d => d.Label).ToList();
        // Parts are grouped by their template and sorted by Order once, so each copy below reuses
        // the same ordered list rather than querying again.
        var templateIds = definitions.Select(t => t.Id).ToList();
        var parts = (from p in db.RollParts.AsNoTracking()
                     where templateIds.Contains(p.RollDefinitionId)
                     select p).ToList()
            .GroupBy(p => p.RollDefinitionId)
            .ToDictionary(g => g.Key, g => g.OrderBy(p => p.Order).ToList());

        // Keep the instance labels clear of anything already on the table.
        var existing = db.EncounterActors.Count(a => a.EncounterId == encounterId);

        var spawned = new List<EncounterActor>();
        // A count of zero or less spawns nothing, yet SaveChanges still runs and an empty list is
        // returned.
        for (var i = 1; i <= count; i++)
        {
            // A numbered snapshot of the monster - a real Actor, owning real rolls,
            // so rolls made for it are ordinary roll events.
            var label = $"{monster.Label} {existing + i} [{encounter.Number}]";
            var actor = new Actor
            {
                Id = Guid.CreateVersion7(),
                CampaignId = encounter.CampaignId,
                ActorTypeId = ActorType.MonsterId,
                Label = label,
                HpMax = monster.HpMax,
            };
            db.Actors.Add(actor);

            // Its plans, so it has things to do rather than an empty sheet.
            for (var j = 0; j < definitions.Count; j++)
            {
                var template = definitions[j];
                var instance = new RollDefinition
                {
                    Id = Guid.CreateVersion7(),
                    ActorId = actor.Id,
                    Label = template.Label,
                    Description = template.Description,
                    Group = template.Group,
                    Restores = template.Restores,
                };
                db.RollDefinitions.Add(instance);

                // Templates without parts get an empty list, so such a plan is copied with no
                // parts rather than failing.
                foreach (var part in parts.GetValueOrDefault(template.Id, []))
                    db.RollParts.Add(part.CloneFor(instance.Id));

                // Ranking follows the label order of the templates, so the favored actions list in
                // the same order as the plans were sorted.
                db.FavoredActions.Add(new FavoredAction
                {
                    Id = Guid.CreateVersion7(),
                    ActorId = actor.Id,
                    ActionGroup = template.Group,
                    Kind = "RollPlan",
                    Label = template.Label,
                    IsOnSheet = true,
                    Ranking = j,
                    RollDefinitionId = instance.Id,
                });
            }

            // The copy's initiative uses the monster's own bonus, not a Dexterity score read from
            // the data set.
            spawned.Add(Enroll(db, encounterId, actor.Id, label, RollInitiative(monster.InitiativeBonus), monster.Ac, hidden));
        }

        db.SaveChanges();
        return spawned;
    }

    /// <summary>
    /// Puts an existing actor into the encounter. Initiative and AC are
    /// snapshots taken from the actor's read-only inputs.
    /// </summary>
    public static EncounterActor Enroll(GameDb db, Guid encounterId,
        Guid? actorId, string label, (int Roll, double Initiative) initiative, int ac, bool hidden = false)
    {
        ArgumentNullException.ThrowIfNull(db);

        // Enroll only adds the row; the caller's SaveChanges persists it, which lets Begin and
        // Spawn save everything at once.
        var combatant = new EncounterActor
        {
            Id = Guid.CreateVersion7(),
            EncounterId = encounterId,
            ActorId = actorId,
            Label = label,
            InitiativeRoll = initiative.Roll,
            Initiative = initiative.Initiative,
            Ac = ac,
            IsHidden = hidden,
        };
        db.EncounterActors.Add(combatant);
        return combatant;
    }

    /// <summary>
    /// Closes off the current combatant's turn (its time and hit points are
    /// recorded) and advances the initiative sequence, wrapping round by round.
    /// </summary>
    public static void NextTurn(GameDb db, Guid encounterId)
    {
        ArgumentNullException.ThrowIfNull(db);
        var encounter = db.Encounters.Single(n => n.Id == encounterId);
        var order = Roster(db, encounterId);
        // Hidden combatants take no turn of their own: the sequence steps only
        // through the visible ones.
        var acting = order.Where(a => !a.IsHidden).ToList();
        // Only an empty roster returns early; with only hidden combatants the current turn is
        // still closed and recorded below.
        if (order.Count == 0) return;

        // The index is into the full roster, hidden included, so a hidden combatant made current
        // can still have its turn closed.
        var currentIndex = order.FindIndex(c => c.Id == encounter.CurrentCombatantId);

        // Close off the combatant whose turn is ending and record the turn.
        // It is written ahead of the SaveChanges below, so it is saved together
        // with the advancing itself.
        if (currentIndex >= 0)
        {
            var closing = order[currentIndex];
            if (closing.TurnStartedUtc is { } started)
            {
                closing.TotalTurnSeconds += (DateTime.UtcNow - started).TotalSeconds;
                closing.TurnsTaken++;
                closing.TurnStartedUtc = null;
            }

            if (closing.ActorId is { } actorId)
            {
                var actor = db.Actors.AsNoTracking().FirstOrDefault(a => a.Id == actorId);
                // Hit points are read for the record only; a missing actor leaves them null and
                // the turn is still written.
                int? hitPoints = actor is null ? null : HitPoints.Current(actor, null);

                // The turn spans the game time from where the last recorded turn
                // ended (or, for the very first, the encounter's start) to the
                // campaign's current game time.
                var gameTimeStart = db.EncounterTurns.AsNoTracking()
                    .Where(t => t.EncounterId == encounterId)
                    .Max(t => (long?)t.GameTimeEnd) ?? encounter.GameTime;
                var gameTimeEnd = db.Campaigns.AsNoTracking().Single(c => c.Id == encounter.CampaignId).GameTime;

                // The turn number counts among visible combatants; a hidden one falls back to its
                // position in the full roster. Both are 1-based.
                var acted = acting.FindIndex(c => c.Id == closing.Id);
                db.EncounterTurns.Add(new EncounterTurn
                {
                    Id = Guid.CreateVersion7(),
                    EncounterId = encounterId,
                    ActorId = closing.ActorId,
                    Round = encounter.CurrentRound,
                    Turn = (acted >= 0 ? acted : currentIndex) + 1,
                    HitPoints = hitPoints,
                    GameTimeStart = gameTimeStart,
                    GameTimeEnd = gameTimeEnd,
                });
            }
        }

        // With no visible combatant there is no one to hand the turn to, and the
        // round is not advanced.
        if (acting.Count == 0)
        {
            encounter.CurrentCombatantId = null;
            db.SaveChanges();
            return;
        }

        var current = acting.FindIndex(c => c.Id == encounter.CurrentCombatantId);
        // With no current visible combatant the turn goes to the first one; otherwise it moves on
        // and wraps, e.g. from index 2 of 3 back to 0.
        var next = current < 0 ? 0 : (current + 1) % acting.Count;
        // A round only advances on a wrap from a real current turn, so the very first hand-off
        // stays in round 1.
        if (current >= 0 && next == 0)
        {
            encounter.CurrentRound++;

            // A new round is marked on the calendar; otherwise a new turn.
            CalendarMapping.BeginRound(db, encounter.CampaignId);
        }
        else
        {
            CalendarMapping.BeginTurn(db, encounter.CampaignId);
        }

        var incoming = acting[next];
        // Starting the clock here is what lets the next call add this turn's seconds and count it.
        incoming.TurnStartedUtc = DateTime.UtcNow;
        encounter.CurrentCombatantId = incoming.Id;
        db.SaveChanges();
    }

    /// <summary>
    /// Closes the combat. The encounter is stamped with an end time and any turn
    /// clock still running is stopped; the combatants and their record stay in place.
    /// </summary>
    public static void End(GameDb db, Guid encounterId)
    {
        ArgumentNullException.ThrowIfNull(db);
        var encounter = db.Encounters.Single(n => n.Id == encounterId);
        encounter.EndedUtc = DateTime.UtcNow;
        encounter.CurrentCombatantId = null;

        // Stop the turn clock still running when the combat ended.
        foreach (var combatant in db.EncounterActors.Where(a => a.EncounterId == encounterId && a.TurnStartedUtc != null))
        {
            combatant.TurnStartedUtc = null;
        }

        db.SaveChanges();
    }

    /// <summary>Initiative order: highest total first, ties broken by name.</summary>
    public static List<EncounterActor> Roster(GameDb db, Guid encounterId)
    {
        ArgumentNullException.ThrowIfNull(db);
        // Sorting happens in memory after loading, so the case-insensitive name comparer is
        // applied in C# rather than by SQLite.
        return [.. db.EncounterActors.Where(a => a.EncounterId == encounterId).ToList()
            .OrderByDescending(a => a.Initiative)
            .ThenBy(a => a.Label, StringComparer.OrdinalIgnoreCase)];
    }

    /// <summary>
    /// The combatants who take a turn, in initiative order - those the DM steps
    /// through. Hidden combatants are left out.
    /// </summary>
    public static List<EncounterActor> VisibleOrder(GameDb db, Guid encounterId)
        => [.. Roster(db, encounterId).Where(a => !a.IsHidden)];

    /// <summary>A d20 plus a DM-called bonus.</summary>
    public static (int Roll, double Initiative) RollInitiative(int bonus)
    {
        // Next's upper bound is exclusive, so the roll is 1 to 20.
        var roll = Random.Shared.Next(1, 21);
        return (roll, roll + bonus);
    }

    /// <summary>
    /// A combatant's Dexterity modifier off the data set, by the sheet's rule: a score not set (0
    /// or less) counts as 10. With no score at all, as a spawned monster's copy has none, it is the
    /// bonus <paramref name="seat"/>'s initiative was rolled with, or 0 with no seat.
    /// </summary>
    public static int DexModifier(GameDb db, Guid actorId, EncounterActor? seat = null)
    {
        ArgumentNullException.ThrowIfNull(db);
        var stats = RollData.StatsFor(db, actorId);
        return stats.Score("Dex") is not null ? StatBlock.Modifier(stats, "Dex")
            : seat is null ? 0 : (int)Math.Round(seat.Initiative) - seat.InitiativeRoll;
    }
}

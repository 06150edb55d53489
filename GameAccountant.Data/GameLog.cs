using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>The game log, which is the campaign's memory.</summary>
public static class GameLog
{
    /// <summary>Records a resolved action in the game log.</summary>
    /// <remarks>Written on resolution, not on confirmation: what a player rolls and what the
    /// story then adjudicates are one action, not two.</remarks>
    public static GameEvent Append(GameDb db, Guid actorId, ActionOutcome outcome)
    {
        ArgumentNullException.ThrowIfNull(db);

        // Single throws when no actor has this id, so an unknown actor fails here before anything
        // is added or saved.
        var campaignId = db.Actors.AsNoTracking().Where(a => a.Id == actorId).Select(a => a.CampaignId).Single();

        // The encounter is the newest open one in this campaign that the actor fights in, by
        // highest Number; with none it stays null.
        var entry = new GameEvent
        {
            Id = Guid.CreateVersion7(),
            CampaignId = campaignId,
            ActorId = actorId,
            GameEventTypeId = GameEventType.ActionId,
            Label = outcome.Label,
            Description = outcome.Narrative,
            SummaryMd = outcome.Summary,
            StartedUtc = DateTime.UtcNow,
            GameTimeStart = CalendarMapping.NextTick(db, campaignId) ?? 0,
            EncounterId = db.EncounterActors.AsNoTracking()
                .Where(fighter => fighter.ActorId == actorId)
                .Join(db.Encounters.AsNoTracking().Where(n => n.CampaignId == campaignId && n.EndedUtc == null),
                    fighter => fighter.EncounterId, fight => fight.Id,
                    (fighter, fight) => fight)
                .OrderByDescending(fight => fight.Number)
                .Select(fight => (Guid?)fight.Id)
                .FirstOrDefault(),
        };
        // The entry is saved at once, so the returned event already has its row and a second
        // Append adds a second event.
        db.GameEvents.Add(entry);
        db.SaveChanges();
        return entry;
    }
}

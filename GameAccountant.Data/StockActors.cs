using GameAccountant.Domain;

namespace GameAccountant.Data;

/// <summary>
/// Actors every campaign keeps beside its characters. The party fund is the purse that belongs
/// to everybody: the bank shows it under the characters and shares it out among them.
/// </summary>
public static class StockActors
{
    public const string PartyName = "Party";

    /// <summary>
    /// The campaign's party fund actor, found by its name, or created when the campaign has none
    /// yet. Like the Game Master it is a non-player character that is never with the party, so
    /// it is neither shown with the characters nor handed a share of the fund.
    /// </summary>
    public static Actor PartyFor(GameDb db, Guid campaignId)
    {
        ArgumentNullException.ThrowIfNull(db);
        var party = db.Actors.FirstOrDefault(a => a.CampaignId == campaignId && a.Label == PartyName);
        if (party is not null) { return party; }

        party = new Actor
        {
            Id = Guid.CreateVersion7(),
            CampaignId = campaignId,
            ActorTypeId = ActorType.NonPlayerCharacterId,
            Label = PartyName,
            IsActive = false,
            // The fund never fights, but an actor row needs maximum hit points.
            HpMax = 1
        };
        db.Actors.Add(party);
        db.SaveChanges();
        return party;
    }
}

using Microsoft.EntityFrameworkCore;

using GameAccountant.Data;
using GameAccountant.Domain;

namespace ImportXlsxGameAccountant;

/// <summary>What a sheet produced when it was read in: the encounter it began, and the notes to read back to the
/// one who fetched it.</summary>
public readonly record struct EncounterImportResult( Guid EncounterId, IReadOnlyList<string> Notes );

/// <summary>
/// Each extra with positive hit points becomes a new Actor added to the context, and nothing
/// reaches the store until the single SaveChanges at the end.
/// </summary>
public static class EncounterImport
{
	/// <summary>Begins the encounter the sheet describes, then spawns each named monster and enrolls each extra. A name
	/// the bestiary does not know is noted and left out, so one misspelling never abandons the rest of the sheet.</summary>
	public static EncounterImportResult Apply( GameDb db, Guid campaignId, EncounterWorkbook workbook )
	{
		ArgumentNullException.ThrowIfNull( db );
		ArgumentNullException.ThrowIfNull( workbook );
		var notes = new List<string>();

		// The encounter must exist before any row is read, since every spawn and enrollment needs
		// its Id.
		var encounter = EncounterTracker.Begin( db, campaignId, workbook.EnrollParty, workbook.Label, workbook.Location );
		notes.Add( workbook.EnrollParty
			? $"Encounter {encounter.Number} begun, the party enrolled."
			: $"Encounter {encounter.Number} begun; the party sits this one out, as the sheet says." );
		encounter.Description = workbook.Description;

		foreach( var row in workbook.Monsters )
		{
			var monster = CampaignContent.FindMonster( db, campaignId, row.Name );
			if( monster is null )
			{
				notes.Add( $"The bestiary knows no \"{row.Name}\"; its row was skipped." );
				continue;
			}
			var enrolled = EncounterTracker.Spawn( db, encounter.Id, monster.Id, row.Count, row.Hidden );
			// A pinned initiative is written to both the total and the roll of every spawned
			// member, so they all act on the same count.
			if( row.Initiative is { } initiative )
				foreach( var member in enrolled )
				{
					member.Initiative = initiative;
					member.InitiativeRoll = initiative;
				}
			notes.Add( $"{row.Count} × {monster.Label} spawned{( row.Hidden ? " hidden" : "" )}" + ( row.Initiative is { } pinned ? $" at initiative {pinned}." : ", initiative rolled." ) );
		}

		foreach( var extra in workbook.Extras )
		{
			// Hit points make the extra an actor first; without them it is enrolled by name alone.
			Guid? actorId = null;
			// Zero or negative hit points count as none: the extra is enrolled without an actor.
			if( extra.HitPoints is { } hitPoints && hitPoints > 0 )
			{
				var actor = new Actor { Id = Guid.CreateVersion7(), CampaignId = campaignId, ActorTypeId = ActorType.MonsterId, Label = extra.Name, HpMax = hitPoints };
				db.Actors.Add( actor );
				actorId = actor.Id;
			}
			// The whole part of the initiative serves as the roll and the full value as the total;
			// ReadExtras already rounds it, so 14.6 arrives as 15 and gives (15, 15).
			EncounterTracker.Enroll( db, encounter.Id, actorId, extra.Name, ( (int) extra.Initiative, extra.Initiative ), extra.Ac, extra.Hidden );
			notes.Add( $"{extra.Name} enrolled{( extra.Hidden ? " hidden" : "" )} at initiative {extra.Initiative:0.##}" + ( actorId is null ? "." : $" with {extra.HitPoints} hit points." ) );
		}

		// One save covers the whole sheet; a failure here keeps none of the rows, though the notes
		// were already built.
		db.SaveChanges();
		return new EncounterImportResult( encounter.Id, notes );
	}
}

namespace GameAccountant.Data;

using GameAccountant.Domain;

using Microsoft.EntityFrameworkCore;

/// <summary>
/// The monsters and spells a campaign carries: its own rows, and
/// those of the campaign it was copied from. A row of the campaign's
/// own hides a row of its source with the same name.
/// </summary>
public static class CampaignContent
{
	/// <summary>
	/// The campaign's monsters, the shared ones, and those of its
	/// source. A name already in the list is not repeated: a
	/// campaign's copy is the monster.
	/// </summary>
	public static List<Monster> Bestiary(GameDb db, Guid campaignId)
	{
		ArgumentNullException.ThrowIfNull(db);

		Guid source = Baselines.ReadSourceFor(db, campaignId);

		List<Monster> listed =
			[.. db.Monsters
				.AsNoTracking()
				.Where(m => m.CampaignId == campaignId
					|| m.CampaignId == null)];
		HashSet<string> own =
			[.. listed.Where(m => m.CampaignId == campaignId).Select(m => m.Label)];
		listed.RemoveAll(m => m.CampaignId == null && own.Contains(m.Label));
		// Only labels of the campaign's own and shared rows are gathered, so a source monster is
		// dropped when either of those uses its name. The match is exact and case-sensitive, so
		// FindMonster looks for an exact match before one ignoring case.
		HashSet<string> taken =
			[.. listed.Select(m => m.Label)];

		// The source rows are filtered in memory, since the label set is local. The filter never
		// removes duplicate names within the campaign's own or shared rows.
		return listed
			.Concat(db.Monsters
				.AsNoTracking()
				.Where(m => m.CampaignId == source)
				.AsEnumerable()
				.Where(m => !taken.Contains(m.Label)))
			.OrderBy(m => m.Label)
			.ToList();
	}

	/// <summary>
	/// A monster by name, as it stands in the campaign, or nothing.
	/// </summary>
	public static Monster? FindMonster(
		GameDb db, Guid campaignId, string name)
	{
		ArgumentNullException.ThrowIfNull(db);

		// Builds and sorts the whole bestiary for one lookup. A null or unmatched name gives null.
		// A row named exactly so wins over one matching only in case.
		List<Monster> bestiary = Bestiary(db, campaignId);
		return bestiary.FirstOrDefault(m => m.Label == name)
			?? bestiary.FirstOrDefault(
				m => string.Equals(
					m.Label, name, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// The spells of a campaign and of its source, by name only when
	/// the campaign has no row of its own with that name. With a
	/// class, only those whose <see cref="Spell.Classes"/> list that
	/// class; without, every spell of the campaign and of its source.
	/// </summary>
	/// <remarks>
	/// <see cref="WithKnown"/> lays a character's own known spells
	/// over whichever list is asked for.
	/// </remarks>
	public static List<Spell> SpellsFor(
		GameDb db, Guid campaignId, string className = "")
	{
		ArgumentNullException.ThrowIfNull(db);

		Guid source = Baselines.ReadSourceFor(db, campaignId);

		IQueryable<Spell> spells = db.Spells.AsNoTracking()
			.Where(s => s.CampaignId == campaignId);

		// The class is matched as a whole item of a ", "-separated list. For "Cleric, Wizard",
		// padding gives ", Cleric, Wizard, ", so "Wiz" finds nothing. An empty class name skips
		// the filter.
		if (className.Length > 0)
			spells = spells.Where(
				s => (", " + s.Classes + ", ")
					.Contains(", " + className + ", "));

		List<Spell> listed =
			[.. spells];
		// Taken names come from every row of the campaign, whatever its classes. A campaign spell
		// outside the class therefore still hides a source spell of that name.
		HashSet<string> taken =
			[.. db.Spells.AsNoTracking()
				.Where(s => s.CampaignId == campaignId)
				.Select(s => s.Label)];

		IQueryable<Spell> fromSource = db.Spells.AsNoTracking()
			.Where(s => s.CampaignId == source);

		if (className.Length > 0)
			fromSource = fromSource.Where(
				s => (", " + s.Classes + ", ")
					.Contains(", " + className + ", "));

		return listed
			.Concat(fromSource
				.AsEnumerable()
				.Where(s => !taken.Contains(s.Label)))
			.OrderBy(s => s.Level)
			.ThenBy(s => s.Label)
			.ToList();
	}

	/// <summary>
	/// The listed spells with a character's known spells on top. A
	/// known spell with the name of a listed one takes its place;
	/// the others are added.
	/// </summary>
	public static List<Spell> WithKnown(
		GameDb db, List<Spell> listed,
		IReadOnlyCollection<Guid> knownSpellIds)
	{
		ArgumentNullException.ThrowIfNull(db);
		ArgumentNullException.ThrowIfNull(listed);
		ArgumentNullException.ThrowIfNull(knownSpellIds);

		HashSet<Guid> listedIds =
			[.. listed.Select(s => s.Id)];

		// Ids already listed are left out, so a known spell never appears twice by id.
		List<Spell> extra =
		[
			.. db.Spells.AsNoTracking()
				.Where(s => knownSpellIds.Contains(s.Id)
					&& !listedIds.Contains(s.Id))
				.ToList()
		];

		List<Spell> result = [.. listed];
		foreach (Spell spell in extra)
		{
			// A known spell with the same exact label replaces the listed one. An unlisted label
			// is added, and the result is sorted again by level, then label.
			int existing = result.FindIndex(
				s => s.Label == spell.Label);
			if (existing >= 0)
				result[existing] = spell;
			else
				result.Add(spell);
		}

		return
		[
			.. result.OrderBy(s => s.Level).ThenBy(s => s.Label)
		];
	}
}

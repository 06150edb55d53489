namespace GameAccountant.Data;

using GameAccountant.Domain;

using Microsoft.EntityFrameworkCore;

/// <summary>
/// How a campaign is made: keyed to its own ruleset, with the reset
/// types of the campaign it is copied from. The copy is one way:
/// what the source says from now on does not show in the campaign
/// again, nor what the campaign invents show in the source.
/// </summary>
public static class CampaignCreation
{
	/// <summary>
	/// The campaign that bears this name, made if there is none, or
	/// taken back out of the wastebasket if it was deleted. Either
	/// way the source's reset types are copied into it.
	/// </summary>
	public static Campaign Found(
		GameDb db, string label, Guid rulesetId)
	{
		ArgumentNullException.ThrowIfNull(db);

		// Matching is exact on the trimmed label, so labels differing only in case are separate
		// campaigns.
		string trimmed = label.Trim();

		// Local first: a campaign added but not yet saved is the one
		// this table knows. Then the live rows, then a deleted one
		// still tracked, then a deleted one in the database.
		Campaign? campaign =
			db.Campaigns.Local.FirstOrDefault(
				c => c.Label == trimmed
					&& !c.DeletedUtc.HasValue)
			?? db.Campaigns
				.FirstOrDefault(c => c.Label == trimmed)
			?? db.Campaigns.Local.FirstOrDefault(
				c => c.Label == trimmed)
			?? db.Campaigns.IgnoreQueryFilters()
				.FirstOrDefault(c => c.Label == trimmed);

		// A new campaign starts with no DeletedUtc and is only added to the context, not saved.
		if (campaign is null)
		{
			campaign = new Campaign
			{
				Id = Guid.CreateVersion7(),
				Label = trimmed,
				RulesetId = rulesetId,
			};
			db.Campaigns.Add(campaign);
		}
		else
		{
			// A campaign taken back out of the wastebasket is in
			// use again.
			campaign.DeletedUtc = null;
		}

		// Copying runs on every call, including an existing live campaign; CopyBaseline skips rows
		// already copied, so repeat calls add nothing.
		CopyBaseline(db, campaign.Id);

		return campaign;
	}

	/// <summary>
	/// Copies the reset types of the campaign's source that the
	/// campaign does not carry a copy of yet. A copy the campaign
	/// has since deleted is not copied once more.
	/// </summary>
	/// <returns>
	/// For each live copy in the campaign, the id of the source row
	/// it was copied from, mapped to the copy's id. Empty when the
	/// campaign has no source.
	/// </returns>
	public static Dictionary<Guid, Guid> CopyBaseline(
		GameDb db, Guid campaignId)
	{
		ArgumentNullException.ThrowIfNull(db);

		Guid? sourceId = Baselines.SourceFor(db, campaignId);
		// A campaign without a source gets nothing copied and an empty map.
		if (sourceId is not Guid source)
			return [];

		// Source rows already copied, deleted copies included.
		HashSet<Guid> copied =
		[
			.. db.CounterResetTypes.IgnoreQueryFilters()
				.Where(
					t => t.CampaignId == campaignId
						&& t.SourceId != null)
				.Select(t => t.SourceId!.Value),
			.. db.CounterResetTypes.Local.Where(
				t => t.CampaignId == campaignId
					&& t.SourceId != null)
				.Select(t => t.SourceId!.Value),
		];

		// A source row whose label the campaign already uses gets a
		// free label instead.
		HashSet<string> taken =
		[
			.. db.CounterResetTypes.Where(
					t => t.CampaignId == campaignId)
				.Select(t => t.Label),
			.. db.CounterResetTypes.Local.Where(
					t => t.CampaignId == campaignId
						&& !t.DeletedUtc.HasValue)
				.Select(t => t.Label),
		];

		foreach (CounterResetType reset in db
			.CounterResetTypes.AsNoTracking()
			.Where(t => t.CampaignId == source))
			if (!copied.Contains(reset.Id))
			{
				string label = CampaignPopulation.FreeLabel(
					reset.Label, taken);

				db.CounterResetTypes.Add(new CounterResetType
				{
					Id = Guid.CreateVersion7(),
					CampaignId = campaignId,
					SourceId = reset.Id,
					Label = label,
					Description = reset.Description,
					DailyAtHour = reset.DailyAtHour,
					ResetOnLong = reset.ResetOnLong,
					ResetOnShort = reset.ResetOnShort,
				});

				// The new label is reserved at once, so two source rows with the same label get
				// distinct labels in one pass.
				taken.Add(label);
			}

		// Saved and pending copies are merged, and DistinctBy drops a tracked row also returned by
		// the query. If two live copies share one source row, ToDictionary throws.
		return db.CounterResetTypes
			.Where(
				t => t.CampaignId == campaignId
					&& t.SourceId != null)
			.AsEnumerable()
			.Concat(db.CounterResetTypes.Local.Where(
				t => t.CampaignId == campaignId
					&& t.SourceId != null
					&& !t.DeletedUtc.HasValue))
			.DistinctBy(t => t.Id)
			.ToDictionary(
				t => t.SourceId!.Value, t => t.Id);
	}
}

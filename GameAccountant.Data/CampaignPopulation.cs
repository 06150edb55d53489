using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// Pours the baseline's reference rows into a game campaign.
/// </summary>
/// <remarks>
/// <para>
/// A campaign starts empty, but its baseline holds the kinds of
/// <see cref="CounterResetType">reset</see> the child's own counters use,
/// its monsters with their rolls, and its spells.
/// <b>Population</b> is what copies those definitions over.
/// </para>
/// <para>
/// Population is one-way and happens once, when a campaign is set up.
/// It is not a sync: editing a definition afterwards changes the
/// baseline, not the game.
/// </para>
/// <para>
/// Because of that, <b>a child holds its copies, never a reference back
/// to the baseline's rows.</b> Each copy carries its source's id only as
/// a record of where it came from.
/// </para>
/// </remarks>
public static class CampaignPopulation
{
    /// <summary>
    /// What one table's pour came to.
    /// </summary>
    public readonly record struct PouredTable(string Table, int Added, int Renamed);

    /// <summary>
    /// Copies any reset types, monsters and spells the child does not have yet.
    /// </summary>
    /// <remarks>
    /// The caller supplies the transaction. <paramref name="db"/> must be a
    /// single <see cref="GameDb"/> instance it has already opened a transaction
    /// on, because that is what makes this all-or-nothing: a failure partway
    /// wants every table that made it in rolled back with the rest, not left
    /// holding a game that is half a baseline.
    /// </remarks>
    /// <returns>
    /// How many rows went in and how many of them were renamed to avoid a
    /// clash, per table.
    /// </returns>
    public static IReadOnlyList<PouredTable> Populate(GameDb db,
                                                      Guid campaignId,
                                                      Guid baselineId)
    {
        // Single throws when either id matches no campaign, so an unknown id fails here rather
        // than pouring nothing.
        ArgumentNullException.ThrowIfNull(db);

        // Both ids are checked against the table rather than trusted. A game
        // can only be pointed at a baseline that really is one, because the
        // alternative is quietly pouring a game's own rows into itself, or
        // treating an unrelated campaign's definitions as the baseline's.
        Campaign child = db.Campaigns.AsNoTracking()
                                     .Single(c => c.Id == campaignId);
        Campaign parent = db.Campaigns.AsNoTracking()
                                      .Single(c => c.Id == baselineId);

        // The child must be a game and the parent a baseline. Any other pairing is refused before
        // a single row is added.
        if (child.IsBaseline || !parent.IsBaseline)
        {
            throw new InvalidOperationException(
                "Populate pours a baseline into a game, never the other way.");
        }

        // Nothing is saved here. Rows are only added to the context, so the caller's SaveChanges
        // and commit decide whether any of it lands. Monsters go before their rolls because each
        // roll needs its monster's new id.
        PouredTable resetTypes = CopyResetTypes(db, campaignId, baselineId);
        (PouredTable monsters,
         PouredTable rolls,
         PouredTable parts) = CopyBestiary(db, campaignId, baselineId);
        PouredTable spells = CopySpells(db, campaignId, baselineId);

        // The report always has five entries in this order, including tables where nothing was
        // added.
        return [resetTypes, monsters, rolls, parts, spells];
    }

    /// <summary>
    /// <paramref name="wanted"/> unchanged, or with a " (1)"-style suffix when
    /// that is already taken.
    /// </summary>
    internal static string FreeLabel(string wanted, HashSet<string> taken)
    {
        // An empty taken set always returns wanted unchanged. Matching uses the set's comparer,
        // which is case-sensitive unless the caller built the set otherwise.
        if (!taken.Contains(wanted))
        {
            return wanted;
        }

        // The loop tries suffixes from (1) upward. If "Goblin" and "Goblin (1)" are taken, the
        // result is "Goblin (2)". It always ends, because taken is finite.
        for (int n = 1; ; n++)
        {
            string candidate = $"{wanted} ({n})";
            if (!taken.Contains(candidate))
            {
                return candidate;
            }
        }
    }

    private static PouredTable CopyResetTypes(GameDb db,
                                              Guid campaignId,
                                              Guid baselineId)
    {
        HashSet<Guid> alreadyCopied = [];
        foreach (Guid source in db.CounterResetTypes.IgnoreQueryFilters()
                                  .Where(t => t.CampaignId == campaignId
                                              && t.SourceId != null)
                                  .Select(t => t.SourceId!.Value))
        {
            alreadyCopied.Add(source);
        }

        HashSet<string> taken = [];
        foreach (string label in db.CounterResetTypes
                                   .Where(t => t.CampaignId == campaignId)
                                   .Select(t => t.Label))
        {
            taken.Add(label);
        }

        int added = 0;
        int renamed = 0;

        foreach (CounterResetType template
                 in db.CounterResetTypes.AsNoTracking()
                      .Where(t => t.CampaignId == baselineId))
        {
            // This skip is what makes a second pour add nothing that is already there. Only
            // templates with no copy yet in the child go in.
            if (alreadyCopied.Contains(template.Id))
            {
                continue;
            }

            string label = FreeLabel(template.Label, taken);

            db.CounterResetTypes.Add(new CounterResetType
            {
                Id              = Guid.CreateVersion7(),
                CampaignId      = campaignId,
                SourceId        = template.Id,
                Label           = label,
                Description     = template.Description,
                DailyAtHour     = template.DailyAtHour,
                ResetOnLong     = template.ResetOnLong,
                ResetOnShort    = template.ResetOnShort,
            });

            // The new label is reserved at once. Without that, a later template wanting the same
            // label, or the label a rename just produced, would be handed it again.
            taken.Add(label);
            added++;
            // A rename is counted only when FreeLabel had to change the baseline's label.
            if (label != template.Label)
            {
                renamed++;
            }
        }

        return new PouredTable("counter_reset_type", added, renamed);
    }

    private static (PouredTable Monsters,
                    PouredTable Rolls,
                    PouredTable Parts)
        CopyBestiary(GameDb db,
                     Guid campaignId,
                     Guid baselineId)
    {
        // Labels come only from rows the query filters let through. Those are the names a new copy
        // must not clash with.
        HashSet<string> takenLabels = [];
        foreach (string label in db.Monsters
                                   .Where(m => m.CampaignId == campaignId)
                                   .Select(m => m.Label))
        {
            takenLabels.Add(label);
        }

        // What source they have already brought over, and the id that source now
        // has in this campaign.
        Dictionary<Guid, Guid> copyBySource = db.Monsters
                                 .Where(m => m.CampaignId == campaignId
                                         && m.SourceId != null)
                                 .ToDictionary(m => m.SourceId!.Value, m => m.Id);

        // Unlike the label set above, this ignores query filters, so a copy hidden by a filter
        // still counts as brought over and its source is not poured a second time. The same
        // pattern sits in the reset type and spell copies.
        HashSet<Guid> alreadyCopied = db.Monsters.IgnoreQueryFilters()
                        .Where(m => m.CampaignId == campaignId
                                && m.SourceId != null)
                        .Select(m => m.SourceId!.Value)
                        .ToHashSet();

        int monstersAdded = 0;
        int monstersRenamed = 0;

        foreach (Monster template
                 in db.Monsters.AsNoTracking()
                      .Where(m => m.CampaignId == baselineId))
        {
            if (alreadyCopied.Contains(template.Id))
            {
                continue;
            }

            string label = FreeLabel(template.Label, takenLabels);
            Monster copy = new()
            {
                Id                = Guid.CreateVersion7(),
                CampaignId        = campaignId,
                SourceId          = template.Id,
                RulesetId         = template.RulesetId,
                Label             = label,
                Size              = template.Size,
                CreatureTypeId    = template.CreatureTypeId,
                AlignmentId       = template.AlignmentId,
                Ac                = template.Ac,
                InitiativeBonus   = template.InitiativeBonus,
                HpMax             = template.HpMax,
                ChallengeRating   = template.ChallengeRating,
                DescriptionMd     = template.DescriptionMd,
            };
            db.Monsters.Add(copy);
            takenLabels.Add(label);
            copyBySource[template.Id] = copy.Id;
            monstersAdded++;
            if (label != template.Label)
            {
                monstersRenamed++;
            }
        }

        // A snapshot of the sources copied in earlier pours plus the ones added in the loop above.
        // Rolls are looked for under all of them, and the rolls already copied are then skipped by
        // source id below.
        List<Guid> monsterSources = [.. copyBySource.Keys];

        List<Guid> childMonsters = [.. copyBySource.Values];

        HashSet<Guid> alreadyCopiedRolls = db.RollDefinitions.IgnoreQueryFilters()
                       .Where(d => d.SourceId != null
                                   && d.MonsterId != null
                                   && childMonsters.Contains(d.MonsterId.Value))
                       .Select(d => d.SourceId!.Value)
                       .ToHashSet();

        int rollsAdded = 0;
        int partsAdded = 0;

        // A monster's rolls come down with it. Without them a monster arrives
        // in a game as a name and a hit point total, which is not something a
        // game can play from.
        foreach (RollDefinition template
                 in db.RollDefinitions.AsNoTracking()
                      .Where(d => d.MonsterId != null
                                  && monsterSources.Contains(d.MonsterId.Value))
                      .OrderBy(d => d.Label)
                      .ToList())
        {
            if (alreadyCopiedRolls.Contains(template.Id))
            {
                continue;
            }

            RollDefinition copy = new()
            {
                Id           = Guid.CreateVersion7(),
                MonsterId    = copyBySource[template.MonsterId!.Value],
                SourceId     = template.Id,
                Label        = template.Label,
                Description  = template.Description,
                Group        = template.Group,
                CounterLabel = template.CounterLabel,
                Restores     = template.Restores,
            };
            db.RollDefinitions.Add(copy);
            rollsAdded++;

            // Parts only ever belong to a definition, so whatever hangs off
            // a definition comes with it rather than being left behind
            // for something else to remember.
            foreach (RollPart part in db.RollParts.AsNoTracking()
                                        .Where(p => p.RollDefinitionId
                                                    == template.Id)
                                        .OrderBy(p => p.Order)
                                        .ToList())
            {
                db.RollParts.Add(part.CloneFor(copy.Id));
                partsAdded++;
            }
        }

        // Roll and part labels are copied as they are, without FreeLabel, so these two tables
        // never report a rename.
        return (new PouredTable("monster", monstersAdded, monstersRenamed),
                new PouredTable("roll_definition", rollsAdded, 0),
                new PouredTable("roll_part", partsAdded, 0));
    }

    private static PouredTable CopySpells(GameDb db,
                                          Guid campaignId,
                                          Guid baselineId)
    {
        HashSet<Guid> alreadyCopied = [];
        foreach (Guid source in db.Spells.IgnoreQueryFilters()
                                  .Where(s => s.CampaignId == campaignId
                                              && s.SourceId != null)
                                  .Select(s => s.SourceId!.Value))
        {
            alreadyCopied.Add(source);
        }

        HashSet<string> taken = [];
        foreach (string label in db.Spells
                                   .Where(s => s.CampaignId == campaignId)
                                   .Select(s => s.Label))
        {
            taken.Add(label);
        }

        int added = 0;
        int renamed = 0;

        foreach (Spell template
                 in db.Spells.AsNoTracking()
                      .Where(s => s.CampaignId == baselineId))
        {
            if (alreadyCopied.Contains(template.Id))
            {
                continue;
            }

            string label = FreeLabel(template.Label, taken);

            db.Spells.Add(new Spell
            {
                Id            = Guid.CreateVersion7(),
                CampaignId    = campaignId,
                SourceId      = template.Id,
                Label         = label,
                Level         = template.Level,
                School        = template.School,
                CastingTime   = template.CastingTime,
                Range         = template.Range,
                Components    = template.Components,
                Duration      = template.Duration,
                Concentration = template.Concentration,
                Ritual        = template.Ritual,
                Classes       = template.Classes,
                SummaryMd     = template.SummaryMd,
                DescriptionMd = template.DescriptionMd,
                UpLevel       = template.UpLevel,
                Url           = template.Url,
            });

            taken.Add(label);
            added++;
            if (label != template.Label)
            {
                renamed++;
            }
        }

        return new PouredTable("spell", added, renamed);
    }
}

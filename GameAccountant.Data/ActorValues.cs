using GameAccountant.Domain;
using Microsoft.EntityFrameworkCore;

namespace GameAccountant.Data;

/// <summary>
/// An actor's lookup values. For one label on the actor's sheet, they give the value a parameter
/// scales by.
///
/// The actor resolves each label. Its own rows win a label outright, and the shared rows are the
/// fallback. Among rows of the same kind, the lower minimum wins.
/// </summary>
public static class ActorValues
{
    /// <summary>
    /// The value for a label at a parameter. It comes from the first row that covers the parameter,
    /// with own rows before shared ones and the lower minimum first. <c>null</c> means no row of the
    /// label covers the parameter. It is not a blank that scales by nothing.
    /// </summary>
    public static int? ValueFor(GameDb db, Guid actorId, string label, int parameter)
    {
        ArgumentNullException.ThrowIfNull(db);
        var campaignId = db.Actors.AsNoTracking().Where(a => a.Id == actorId).Select(a => a.CampaignId).FirstOrDefault();
        return db.ActorValues.AsNoTracking()
            .Where(v => v.CampaignId == campaignId
                && (v.ActorId == actorId || v.ActorId == null) && v.Label == label
                && v.MinLookup <= parameter && parameter <= v.MaxLookup)
            .OrderByDescending(v => v.ActorId != null).ThenBy(v => v.MinLookup)
            .Select(v => (int?)v.LookupValue)
            .FirstOrDefault();
    }

    /// <summary>
    /// The shape a levelling method holds. It takes a label and returns the value at the actor's
    /// level. An empty label answers <c>null</c>.
    /// </summary>
    public static Func<string, int?> ResolverFor(GameDb db, Guid actorId, int level)
    {
        ArgumentNullException.ThrowIfNull(db);
        // An empty label never reaches the database.
        return label => label.Length > 0 ? ValueFor(db, actorId, label, level) : null;
    }

    /// <summary>Add a window to an actor's own table.</summary>
    public static Domain.ActorValue Add(GameDb db, Guid campaignId, Guid actorId, string label)
    {
        ArgumentNullException.ThrowIfNull(db);
        // The label is trimmed here, while lookups compare labels exactly. A padded label passed
        // to ValueFor will not match a stored row.
        return db.ActorValues.Add(new Domain.ActorValue { Id = Guid.CreateVersion7(), CampaignId = campaignId, ActorId = actorId, Label = label.Trim(), CreatedUtc = DateTime.UtcNow }).Entity;
    }

    /// <summary>Stop a window answering. Nothing is deleted.</summary>
    public static void Remove(GameDb db, Guid id)
    {
        ArgumentNullException.ThrowIfNull(db);
        var row = db.ActorValues.FirstOrDefault(v => v.Id == id);
        if (row is not null) row.DeletedUtc = DateTime.UtcNow;
    }


    /// <summary>
    /// How an actor's table answers one label. The report gives the facts for each level and the
    /// overlap rule that applies, using the same reading as <see cref="ValueFor"/>. Own rows beat
    /// shared ones, the lower minimum wins within a table, and two rows of the same kind with the
    /// same minimum tie. The report shows these ambiguities so the Referee can see them.
    /// </summary>
    public static LookupReport Examine(GameDb db, Guid actorId, string label)
    {
        ArgumentNullException.ThrowIfNull(db);
        var campaignId = db.Actors.AsNoTracking().Where(a => a.Id == actorId).Select(a => a.CampaignId).FirstOrDefault();
        var rows = db.ActorValues.AsNoTracking()
            .Where(v => v.CampaignId == campaignId && (v.ActorId == actorId || v.ActorId == null) && v.Label == label)
            .ToList();

        // A row whose minimum is above its maximum covers no parameter. It is kept out of the cuts
        // and reported by itself.
        var empty = rows.Where(r => r.MinLookup > r.MaxLookup).OrderBy(r => r.MinLookup).Select(Fact).ToList();
        var ranged = rows.Where(r => r.MinLookup <= r.MaxLookup).OrderByDescending(r => r.ActorId != null).ThenBy(r => r.MinLookup).ToList();
        var bands = new List<LookupBand>();
        var gaps = new List<LookupGap>();
        var overlaps = new List<LookupOverlap>();
        var winners = new HashSet<ActorValue>();

        ActorValue? current = null;
        // Each row contributes its first level and the level just past its last, so between two
        // neighbouring cuts no row starts or stops. For rows 1–5 and 3–8 the cuts are 1, 3, 6, 9,
        // which give the slices 1–2, 3–5 and 6–8.
        var cuts = ranged.SelectMany(r => new[] { r.MinLookup, r.MaxLookup + 1 }).Distinct().Order().ToArray();
        for (var i = 0; i < cuts.Length - 1; i++)
        {
            var from = cuts[i]; var to = cuts[i + 1] - 1;
            var covering = ranged.Where(r => r.MinLookup <= from && to <= r.MaxLookup).ToList();
            // Resetting current makes the row that answers after a gap start a new band, even when
            // it is the same row that answered before the gap.
            if (covering.Count == 0) { gaps.Add(new LookupGap(from, to)); current = null; continue; }

            // The ranged list is sorted like the ValueFor query, own rows first and then by lower
            // minimum, so the first covering row is the one ValueFor would return for every level
            // in this slice.
            var winner = covering[0]; // the list is in resolved order
            winners.Add(winner);
            // A slice won by the same row as the slice just before it widens that band. One row's
            // answer is one band even if other rows start or stop inside it.
            if (winner == current) bands[^1] = bands[^1] with { Max = to };
            else
            {
                bands.Add(new LookupBand(from, to, winner.LookupValue, winner.ActorId == null));
                current = winner;
            }

            if (covering.Count > 1)
            {
                var loser = covering[1];
                // Only the runner-up is compared. Equal owner and equal minimum is a tie. An own
                // winner over any shared row is own-beats-shared. Anything else was decided by the
                // lower minimum.
                var rule = loser.ActorId == winner.ActorId && loser.MinLookup == winner.MinLookup ? LookupRule.Tied
                    : winner.ActorId != null && covering.Any(r => r.ActorId == null) ? LookupRule.OwnBeatsShared
                    : LookupRule.LowestMinimum;

                // extend the last overlap if it is the same rule over the same stack - a run of the
                // same facts is one fact
                if (overlaps.Count > 0) {
                    var last = overlaps[^1];
                    // A slice joins the previous overlap only if it starts right where that
                    // overlap ends and has the same row count, rule and winner. Otherwise it
                    // becomes a new overlap.
                    if (last is not null && last.Max + 1 == from && last.RowCount == covering.Count && last.Rule == rule && last.Winner == Fact(winner)) {
                        overlaps[^1] = last with { Max = to };
                        continue;
                    }
                }
                overlaps.Add(new LookupOverlap(from, to, covering.Count, Fact(winner), rule));
            }
        }

        // A row that never came first in any slice cannot be returned by ValueFor for any
        // parameter.
        var shadowed = ranged.Where(r => !winners.Contains(r)).Select(Fact).ToList();
        return new LookupReport(label, bands, gaps, overlaps, shadowed, empty);
    }

    static LookupRowFact Fact(ActorValue r) => new(r.MinLookup, r.MaxLookup, r.LookupValue, r.ActorId == null);

    /// <summary>The report as prose, one finding to a paragraph — what the Referee is shown.</summary>
    public static string Describe(LookupReport report)
    {
        ArgumentNullException.ThrowIfNull(report);
        var sentences = new List<string>();

        string Name(LookupRowFact r) => (r.Shared ? "shared " : "") + Range(r.Min, r.Max);

        if (report.Bands.Count == 0)
            sentences.Add(report.Label + " answers nothing.");
        else
        {
            var answers = string.Join(", ", report.Bands.Select(b => $"{b.Value} at {Range(b.Min, b.Max)}{(b.Shared ? " (shared)" : "")}"));
            sentences.Add(report.Label + " answers: " + answers + ".");
            // The bands are in ascending order, so the first and last give the outer limits of
            // coverage.
            sentences.Add($"Nothing below {report.Bands[0].Min} or above {report.Bands[^1].Max}.");
        }

        if (report.Gaps.Count > 0)
        {
            var where = string.Join(" or ", report.Gaps.Select(g => Range(g.Min, g.Max)));
            sentences.Add("No answer at " + where + " - a roll there scales by nothing.");
        }

        foreach (var o in report.Overlaps)
        {
            var n = o.RowCount == 2 ? "Two" : o.RowCount == 3 ? "Three" : $"{o.RowCount}";
            sentences.Add(o.Rule == LookupRule.Tied
                ? $"{n} rows cover {Range(o.Min, o.Max)} and tie at the same minimum - either may answer."
                : $"{n} rows cover {Range(o.Min, o.Max)}; the {Name(o.Winner)} row answers ({(o.Rule == LookupRule.OwnBeatsShared ? "own beats shared" : "lowest minimum wins")}).");
        }
        foreach (var r in report.Shadowed)
            sentences.Add($"The {Name(r)} row (value {r.Value}) never answers - every parameter it covers is won by another row.");
        foreach (var r in report.Empty)
            sentences.Add($"The {r.Min}–{r.Max} row answers nothing: its minimum is above its maximum.");

        if (report.Bands.Count > 0 && report.Gaps.Count == 0 && report.Overlaps.Count == 0 && report.Empty.Count == 0)
            sentences.Add("No gaps, no overlaps.");

        return string.Join(Environment.NewLine, sentences);
    }

    /// <summary>
    /// A single-level range is printed as one number, for example 4 rather than 4–4.
    /// </summary>
    static string Range(int min, int max) => min == max ? $"{min}" : $"{min}–{max}";
}

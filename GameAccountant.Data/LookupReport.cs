/*
 * Immutable records with value equality that bundle a labelled report: a band list plus lists of
 * gaps, overlaps, shadowed rows and empty rows.
 */
using System.Collections.Generic;

namespace GameAccountant.Data
{

    public sealed record LookupGap(int Min, int Max);

    /// <summary>
    /// Holds a Min–Max range with its row count, a winning row fact and a rule.
    /// </summary>
    public sealed record LookupOverlap(
        int Min, int Max, int RowCount, LookupRowFact Winner, LookupRule Rule);

    public sealed record LookupReport(
        string Label,
        IReadOnlyList<LookupBand> Bands,
        IReadOnlyList<LookupGap> Gaps,
        IReadOnlyList<LookupOverlap> Overlaps,
        IReadOnlyList<LookupRowFact> Shadowed,
        IReadOnlyList<LookupRowFact> Empty);

}

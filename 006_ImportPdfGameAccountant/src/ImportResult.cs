using DbGameActor = GameAccountant.Data.GameActor;
using DbGameStat = GameAccountant.Data.GameStat;
using DbGameTheme = GameAccountant.Data.GameTheme;
using DbGameYear = GameAccountant.Data.GameYear;
using PdfColor = UglyToad.PdfPig.Content.Color;

namespace ImportPdfGameAccountant;

/// <summary>
/// Outcome of one import: which player record was touched, whether it was newly created, and any
/// notes raised.
/// </summary>
public readonly record struct ImportResult(Guid ActorId, bool Created, IReadOnlyList<string> Notes);

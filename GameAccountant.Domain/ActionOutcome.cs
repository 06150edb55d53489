namespace GameAccountant.Domain;
/// <summary>
/// A short overview, labeled narrative, and optional technical detail for a record change.
/// </summary>
public readonly record struct ActionOutcome(string Narrative, string Summary, string Detail, string Label);

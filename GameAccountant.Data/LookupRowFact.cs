namespace GameAccountant.Data;

/// <summary>One lookup row as the report names it: its range, its value, and whether it is shared.</summary>
public sealed record LookupRowFact(int Min, int Max, int Value, bool Shared);

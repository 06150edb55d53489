namespace GameAccountant.Data;

/// <summary>A run of parameters, Min..Max, for which one row answers Value; Shared when that row is
/// the campaign's shared one rather than the actor's own.</summary>
public sealed record LookupBand(int Min, int Max, int Value, bool Shared);

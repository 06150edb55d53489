namespace GameAccountant.ViewModels;

/// <summary>
/// Character is null when the owner is only a name.
/// </summary>
public sealed record RollOwner(string Name, GameAccountant.Domain.Character? Character);

namespace GameAccountant.ViewModels;

/// <summary>
/// An owner of one of the two lists: the library, or a character's own. Character is null when
/// the owner is only a name.
/// </summary>
public sealed record RollOwner(string Name, GameAccountant.Domain.Actor? Character)
{
    public override string ToString() => Name;
}

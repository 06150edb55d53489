using System;

namespace GameAccountant.ViewModels;

/// <summary>One live account offered in the transfer dialog's pair of pickers — its name (shown), and the
/// id used to post the move.</summary>
public sealed record TransferPurse(string Name, Guid ActorId)
{
    /// <summary>The purse reads as its name.</summary>
    public override string ToString() => Name;
}

namespace GameAccountant.Data.Sync;

/// <summary>
/// The outcome of syncing with one peer. A failure to reach a peer is an
/// expected outcome on an unreliable link, so it is carried as a value rather
/// than thrown.
/// </summary>
public sealed record PeerSyncResult(Peer Peer, MergeResult? Merge, string? Error)
{
    /// <summary>Whether the exchange completed.</summary>
    public bool Succeeded => Error is null;
}

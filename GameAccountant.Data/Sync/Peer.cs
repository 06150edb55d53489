namespace GameAccountant.Data.Sync;

/// <summary>
/// A device seen on the network. It records the device's node id if known, the addresses it
/// answers on, its port, where it was learned, and when it was last seen.
/// </summary>
public sealed record Peer(
    Guid? NodeId,
    IReadOnlyList<string> Hosts,
    int Port,
    PeerSource Source,
    DateTime LastSeenUtc)
{
    /// <summary>Every address a peer answers on; an endpoint need not expose only one interface.</summary>
    public IReadOnlyList<string> Hosts { get; init; } = Hosts;

    /// <summary>The first address, or empty when there is none.</summary>
    public string Host => Hosts.Count > 0 ? Hosts[0] : string.Empty;

    /// <summary>
    /// When the node id is known it leads, and the address text goes in brackets after it.
    /// </summary>
    public string Display =>
        NodeId is { } nodeId
            ? $"{nodeId} ({AddressDisplay})"
            : AddressDisplay;

    private string AddressDisplay => Hosts.Count switch
    {
        0 => $"port {Port}",
        1 => $"{Hosts[0]}:{Port}",
        _ => $"{Hosts[0]}:{Port} (+{Hosts.Count - 1} more)",
    };
}

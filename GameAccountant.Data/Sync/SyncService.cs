using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace GameAccountant.Data.Sync;

/// <summary>
/// Serves this node's database to peers on the LAN, and syncs with a peer found
/// by discovery.
///
/// One listener serves both directions: a node accepts connections and runs the
/// same exchange whether it initiated or was accepted. That keeps the protocol
/// in one place.
/// </summary>
public sealed class SyncService : IDisposable
{
    /// <summary>
    /// The fixed port all nodes listen on. A constant rather than configuration,
    /// so a node finds its peer on any paired link without being told where to
    /// look; discovery supplies the host, never the port.
    /// </summary>
    public const int DefaultPort = 47601;

    private readonly System.Guid _nodeId;
    private readonly TcpListener _listener;
    private readonly System.Func<GameDb> _openContext;
    private readonly PeerDiscovery? _discovery;

    /// <summary>
    /// Serializes access to the database among concurrent exchanges.
    /// </summary>
    private readonly SemaphoreSlim _databaseGate = new(1, 1);

    private readonly CancellationTokenSource _shutdown = new();
    private bool _disposed;

    /// <summary>
    /// Raised with a human-readable line when a sync completes, for the log
    /// shown in the interface. Fired from a background thread.
    /// </summary>
    public event System.EventHandler<string>? Activity;

    /// <summary>
    /// Raised after any sync — one we initiated or one a peer brought us — that
    /// brought in data, so the interface can re-read it.
    /// </summary>
    public event System.EventHandler<SyncChangedEventArgs>? Changed;

    /// <summary>The port this node is listening on.</summary>
    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    /// <summary>Serves this node's database on an already-bound listener.</summary>
    /// <param name="nodeId">This node's identity.</param>
    /// <param name="listener">The bound, not-yet-listening TCP listener.</param>
    /// <param name="openContext">Opens a context over this node's database.</param>
    /// <param name="discovery">The discovery instance peers are found through, if any.</param>
    public SyncService(System.Guid nodeId, TcpListener listener, System.Func<GameDb> openContext, PeerDiscovery? discovery)
    {
        _nodeId = nodeId;
        _listener = listener;
        _openContext = openContext;
        _discovery = discovery;
    }

    /// <summary>Begins serving peers. Returns immediately; serving runs off-thread.</summary>
    public void StartListening()
    {
        _listener.Start();
        Task.Run(AcceptLoopAsync);
    }

    /// <summary>
    /// Ends only on cancellation or when the listener fails; each accepted client is handed off at
    /// once, so exchanges with several peers can overlap and rely on the database gate to take
    /// turns.
    /// </summary>
    private async Task AcceptLoopAsync()
    {
        while (!_shutdown.IsCancellationRequested)
        {
            TcpClient client;
            try
            {
                client = await _listener.AcceptTcpClientAsync(_shutdown.Token);
            }
            catch (OperationCanceledException)
            {
                // Normal shutdown.
                break;
            }
            catch (System.Exception ex) when (ex is SocketException or System.ObjectDisposedException or System.InvalidOperationException)
            {
                // The listener was stopped out from under us.
                break;
            }

            // Not awaited, so a slow or misbehaving peer cannot stall the listener.
            _ = Task.Run(() => ServeAsync(client));
        }
    }

    /// <summary>
    /// Fires only when the merge changed at least one row, so an exchange that found both sides up
    /// to date does not make the interface re-read.
    /// </summary>
    private void RaiseChanged(MergeResult merge, bool locallyInitiated)
    {
        if (merge.Changed > 0)
        {
            Changed?.Invoke(this, new SyncChangedEventArgs(merge, locallyInitiated));
        }
    }

    /// <summary>
    /// Owns the accepted client and disposes it on every path. Failures are reported through
    /// Activity and telemetry rather than rethrown, because nothing awaits this task.
    /// </summary>
    private async Task ServeAsync(TcpClient client)
    {
        using var owned = client;
        var caller = owned.Client.RemoteEndPoint?.ToString() ?? "unknown";
        var watch = Stopwatch.StartNew();
        try
        {
            using var stream = owned.GetStream();
            // The same exchange runs here as on the initiating side; the shared gate keeps this
            // session's database work from interleaving with any other session's.
            var result = await SyncProtocol.ExchangeAsync(stream, _nodeId, _openContext, _databaseGate, _shutdown.Token);
            Activity?.Invoke(this, result.Changed > 0 ? $"Sync from a peer: {result}" : "Sync from a peer: already up to date");
            Telemetry.Event(Telemetry.PeerSync, "Sync session", TelemetrySeverity.Information, watch.Elapsed.TotalMilliseconds, SessionData("served", caller, result));
            RaiseChanged(result, locallyInitiated: false);
        }
        catch (OperationCanceledException)
        {
            // Shutting down.
        }
        catch (System.Exception ex)
        {
            Activity?.Invoke(this, "A peer's sync failed: " + ex.Message);
            Telemetry.Event(Telemetry.PeerSync, "Sync session failed", TelemetrySeverity.Error, watch.Elapsed.TotalMilliseconds, new() { ["direction"] = "served", ["peerHost"] = caller }, ex);
        }
    }

    /// <summary>
    /// The counts are formatted as strings because the telemetry payload is a string map.
    /// addressesTried stays 0 for served sessions, where no address was dialled.
    /// </summary>
    private static Dictionary<string, string> SessionData(string direction, string peerHost, MergeResult result, int addressesTried = 0) => new()
    {
        ["direction"] = direction,
        ["peerHost"] = peerHost,
        ["inserted"] = $"{result.Inserted}",
        ["updated"] = $"{result.Updated}",
        ["ignored"] = $"{result.Ignored}",
        ["addressesTried"] = $"{addressesTried}",
    };

    /// <summary>
    /// Syncs with every peer discovery has found. Returns one outcome per peer.
    /// </summary>
    public async Task<IReadOnlyList<PeerSyncResult>> SyncWithAllAsync(CancellationToken cancellation = default)
    {
        var results = new List<PeerSyncResult>();
        // With no discovery instance, or none found yet, the result is an empty list. Peers are
        // synced one at a time, so a slow peer delays the ones after it by up to ten seconds per
        // address.
        foreach (var peer in _discovery?.Peers ?? [])
        {
            results.Add(await SyncWithAsync(peer, cancellation));
        }
        return results;
    }

    /// <summary>Syncs with one peer.</summary>
    public async Task<PeerSyncResult> SyncWithAsync(Peer peer, CancellationToken cancellation = default)
    {
        string? lastError = null;
        var tried = 0;
        var watch = Stopwatch.StartNew();

        // A peer can be reachable by more than one address, and discovery does
        // not say which of them works from here, so each is tried in turn until
        // one connects.
        foreach (var host in peer.Hosts)
        {
            tried++;
            try
            {
                using var client = new TcpClient();

                // Without this a connect or an exchange can hang on a peer that
                // has gone quiet or sits across a link that swallows packets
                // silently.
                using var attempt = CancellationTokenSource.CreateLinkedTokenSource(cancellation);
                // The ten seconds cover the connect and the whole exchange together, not just the
                // connect, so a large exchange over a slow link can also be cut off and count as
                // unreachable.
                attempt.CancelAfter(TimeSpan.FromSeconds(10));

                await client.ConnectAsync(host, peer.Port, attempt.Token);
                using var stream = client.GetStream();
                var result = await SyncProtocol.ExchangeAsync(stream, _nodeId, _openContext, _databaseGate, attempt.Token);
                Telemetry.Event(Telemetry.PeerSync, "Sync session", TelemetrySeverity.Information, watch.Elapsed.TotalMilliseconds, SessionData("initiated", $"{host}:{peer.Port}", result, tried));
                RaiseChanged(result, locallyInitiated: true);
                return new PeerSyncResult(peer, result, Error: null);
            }
            catch (System.Exception ex) when (ex is SocketException or OperationCanceledException)
            {
                // A socket error or a timeout both mean this address did not
                // work: try the next address rather than stopping.
                lastError = $"could not reach {host}:{peer.Port}";
            }
            catch (System.Exception ex)
            {
                // Connected, but the exchange itself failed — a different
                // address would be talking to the same peer, so there is no
                // point retrying the others.
                Telemetry.Event(Telemetry.PeerSync, "Sync refused", TelemetrySeverity.Warning, watch.Elapsed.TotalMilliseconds, new()
                {
                    ["direction"] = "initiated",
                    ["peerHost"] = $"{host}:{peer.Port}",
                    ["addressesTried"] = $"{tried}",
                    ["error"] = ex.Message,
                }, ex);
                return new PeerSyncResult(peer, Merge: null, Error: ex.Message);
            }
        }

        // Reached only when every address failed to connect or time out, or when the peer listed
        // no hosts at all; lastError is then null and the fallback text is used.
        Telemetry.Event(Telemetry.PeerSync, "Peer unreachable", TelemetrySeverity.Warning, watch.Elapsed.TotalMilliseconds, new()
        {
            ["direction"] = "initiated",
            ["peerHost"] = peer.Hosts.FirstOrDefault() ?? "none",
            ["addressesTried"] = $"{tried}",
            ["error"] = lastError ?? "no address to try",
        });
        return new PeerSyncResult(peer, Merge: null, Error: lastError ?? "no address to try");
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // A second Dispose returns at once instead of cancelling and disposing objects that are
        // already gone.
        if (_disposed) return;
        _disposed = true;
        // Cancelling before stopping the listener lets the accept loop leave through its normal
        // cancellation path rather than through the listener errors.
        _shutdown.Cancel();
        try { _listener.Stop(); }
        catch (System.Exception ex) when (ex is SocketException or System.ObjectDisposedException)
        {
            // Best effort during shutdown.
        }
        _shutdown.Dispose();
        _databaseGate.Dispose();
    }
}

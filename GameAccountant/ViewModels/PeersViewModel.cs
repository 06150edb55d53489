using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Threading;
using GameAccountant.Data.Sync;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace GameAccountant.ViewModels;

/// <summary>
/// One row in the peers list: a peer's name, the places that name
/// answers on, and what happened the last time this copy tried to sync
/// with them.
/// </summary>
public partial class PeerRowViewModel : ObservableObject
{
    private readonly Func<PeerRowViewModel, Task> _onSync;
    private readonly Func<PeerRowViewModel, Task> _onForget;

    public PeerRowViewModel(Peer peer,
        Func<PeerRowViewModel, Task> onSync,
        Func<PeerRowViewModel, Task> onForget)
    {
        _onSync = onSync;
        _onForget = onForget;
        Peer = peer;
        _result = string.Empty;
    }

    public Peer Peer { get; }

    /// <summary>The peer's node id, or failing that its host.</summary>
    public string Name => Peer.NodeId.HasValue ? Peer.NodeId.ToString()! : Peer.Host;

    /// <summary>Every address the peer is known by, each with its port.</summary>
    public string Addresses =>
        string.Join(", ", Peer.Hosts.Select(h => $"{h}:{Peer.Port}"));

    public string Origin => Peer.Source == PeerSource.Manual
        ? "Added by hand"
        : "Found on this network";

    /// <summary>
    /// Only entries you typed are forgotten. A peer found on the network
    /// would simply be found again, so offering to delete it would promise
    /// something it cannot keep.
    /// </summary>
    public bool CanForget => Peer.Source == PeerSource.Manual;

    [ObservableProperty] private string _result;
    [ObservableProperty] private bool _isBusy;

    [RelayCommand]
    private async Task SyncAsync() => await _onSync(this);

    [RelayCommand]
    private async Task ForgetAsync() => await _onForget(this);
}

public partial class PeersViewModel : ViewModelBase
{
    private readonly PeerDiscovery? _discovery;
    private readonly SyncService? _sync;

    public ObservableCollection<PeerRowViewModel> Peers { get; } =
        new ObservableCollection<PeerRowViewModel>();

    [ObservableProperty]
    private string _newHost = string.Empty;

    [ObservableProperty]
    private int _newPort = SyncService.DefaultPort;

    [ObservableProperty]
    private string _status = string.Empty;

    public string ListeningOn => $"This copy listens on port {_sync?.Port ?? SyncService.DefaultPort}.";

    public PeersViewModel(PeerDiscovery? discovery, SyncService? sync)
    {
        _discovery = discovery;
        _sync = sync;

        // The thread that hears a change is not the UI thread, so the
        // handler hops over before touching anything bound to the screen.
        if (_discovery != null)
        {
            _discovery.PeersChanged += OnPeersChanged;
        }

        Refresh();
    }

    private void OnPeersChanged(object? sender, EventArgs e) =>
        Dispatcher.UIThread.Post(Refresh);

    [RelayCommand]
    private void Refresh()
    {
        // The list is rebuilt from scratch on every change, so rows hold no state across a refresh
        // and any sync result shown is lost.
        Peers.Clear();

        // Grouped by where each peer came from, then ordered by host.
        foreach (var peer in (_discovery?.Peers ?? Array.Empty<Peer>())
            .OrderBy(p => p.Source)
            .ThenBy(p => p.Host))
        {
            // Each row gets this screen's handlers, so its Sync and Forget commands act through
            // the shared discovery and sync services.
            Peers.Add(new PeerRowViewModel(peer, SyncWithAsync, ForgetAsync));
        }

        // With no discovery the list is always empty, so that case is reported apart from simply
        // finding nobody.
        Status = _discovery == null
            ? "Discovery is not running, so no peers can be found."
            : Peers.Count == 0
                ? "No other copies found yet. Ones on this network appear on their "
                  + "own; anywhere else has to be added below."
                : $"{Peers.Count} peer(s).";
    }

    private async Task SyncWithAsync(PeerRowViewModel row)
    {
        if (_sync == null)
        {
            row.Result = "Sync is unavailable.";
            return;
        }

        // Busy is set before the await and cleared in finally, so a sync that throws still leaves
        // the row usable again.
        row.IsBusy = true;
        row.Result = "Syncing...";
        try
        {
            PeerSyncResult result = await _sync.SyncWithAsync(row.Peer);
            // A failed sync shows its own error text when it has one; a success reports the merge
            // only when it changed something, since the new data is seen only after a refresh.
            row.Result = !result.Succeeded
                ? result.Error ?? "Failed."
                : result.Merge?.Changed > 0
                    ? $"{result.Merge}. Refresh to see the changes."
                    : "Already up to date.";
        }
        finally
        {
            row.IsBusy = false;
        }
    }

    private Task ForgetAsync(PeerRowViewModel row)
    {
        // The source is checked again here rather than trusting the row's CanForget, so a network
        // peer is never removed.
        if (_discovery != null && row.Peer.Source == PeerSource.Manual)
        {
            _discovery.RemoveManualPeer(row.Peer.Host, row.Peer.Port);
            // The list is rebuilt here, as PeersChanged tells only of peers found on the network,
            // so the forgotten row disappears at once.
            Refresh();
        }
        return Task.CompletedTask;
    }

    [RelayCommand]
    private void AddPeer()
    {
        string host = NewHost.Trim();
        if (host.Length == 0)
        {
            Status = "Enter the other computer's name or address.";
            return;
        }
        if (_discovery == null)
        {
            Status = "Discovery is not running, so peers cannot be added.";
            return;
        }
        if (_discovery.AddManualPeer(host, NewPort))
        {
            NewHost = string.Empty;
            // The port goes back to the default this copy listens on, ready for the next entry.
            NewPort = SyncService.DefaultPort;
            Refresh();
            // Status is set after Refresh, because Refresh overwrites it with the peer count.
            Status = $"Added {host}. Use Sync to check it can be reached.";
        }
        else
        {
            Status = "Could not save the peer list.";
        }
    }

    /// <summary>Called when this screen is closed, to stop listening for changes.</summary>
    public void Detach()
    {
        if (_discovery != null)
        {
            _discovery.PeersChanged -= OnPeersChanged;
        }
    }
}

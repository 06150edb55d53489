using System;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using GameAccountant.Data;
using GameAccountant.ViewModels;
using GameAccountant.Views;
using System.Net;
using System.Net.Sockets;
using GameAccountant.Data.Sync;

namespace GameAccountant;

public class App : Application
{
    private TcpListener _syncPortReservation;
    private PeerDiscovery _discovery;
    private SyncService _sync;

    public override void Initialize()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public override void OnFrameworkInitializationCompleted()
    {
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            var db = SaveFile.Open();

            // Discovery always runs; the sync exchange only starts once the sync port is reserved.
            _discovery = StartDiscovery(db.NodeId);
            // StartDiscovery assigns this field as a side effect, so this check has to come after
            // that call.
            if (_syncPortReservation is not null)
            {
                _sync = new SyncService(
                    db.NodeId,
                    _syncPortReservation,
                    openContext: () =>
                    {
                        // Each call builds a fresh context so background sync never shares the
                        // foreground one, since an EF Core context isn't meant for concurrent use.
                        // SaveFile.Open hands every context the one shared clock.
                        return SaveFile.Open();
                    },
                    discovery: _discovery);
                _sync.StartListening();
            }

            // Sync is disposed before the discovery it was given. Either may be null, because
            // discovery can fail and sync only starts after a reservation.
            desktop.Exit += (_, _) =>
            {
                _sync?.Dispose();
                _discovery?.Dispose();
            };

            // The view model receives discovery and sync as they are, so it has to cope with
            // either being null.
            desktop.MainWindow = new MainWindow
            {
                DataContext = new MainWindowViewModel(db, _discovery, _sync)
            };
        }

        base.OnFrameworkInitializationCompleted();
    }

    /// <summary>
    /// Reserves the well-known sync port, falling back to an OS-chosen port if it's taken, and
    /// starts peer discovery on the reserved port.
    /// </summary>
    private PeerDiscovery StartDiscovery(Guid nodeId)
    {
        try
        {
            var port = SyncService.DefaultPort;
            // Discovery pointed at loopback by its setting keeps the sync port on loopback too.
            var listenOn = PeerDiscovery.ListenAddress;
            try
            {
                // IPAddress.Any listens on every interface so peers on the local network can reach
                // it.
                _syncPortReservation = new TcpListener(listenOn, port);
                _syncPortReservation.Start();
            }
            catch (SocketException)
            {
                _syncPortReservation = new TcpListener(listenOn, 0);
                _syncPortReservation.Start();
                // Port 0 lets the OS choose, so read back the real port; discovery advertises this
                // value to peers.
                port = ((IPEndPoint)_syncPortReservation.LocalEndpoint).Port;
            }

            var discovery = new PeerDiscovery(nodeId, port, SaveFile.Directory);
            discovery.Start();
            return discovery;
        }
        catch (SocketException)
        {
            // Neither the well-known port nor an OS-chosen one could be reserved (rare); run without
            // discovery rather than blocking startup.
            return null;
        }
    }
}

using System.Net;
using System.Net.Sockets;
using GameAccountant.Data;
using GameAccountant.Data.Sync;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using GameAccountant.Domain;

namespace GameAccountant.Tests.Data;

/// <summary>
/// Two copies of the program on this machine finding each other and syncing through their
/// <see cref="SyncService"/>s, as the app starts them. Everything stays on 127.0.0.1.
/// </summary>
public class PeerTests
{
    public PeerTests()
    {
        // Discovery must announce to loopback only, whatever the environment says, and on a port of
        // this run's own, so that other copies on the machine don't answer in the nodes' place.
        using var free = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        Environment.SetEnvironmentVariable(PeerDiscovery.AddressVariable, $"127.0.0.1:{((IPEndPoint)free.Client.LocalEndPoint!).Port}");
    }

    /// <summary>Two discoveries with different node ids list each other, and say so through PeersChanged.</summary>
    [Fact]
    public async Task DiscoveriesFindEachOther()
    {
        var (one, two) = (Guid.CreateVersion7(), Guid.CreateVersion7());
        using var first = new PeerDiscovery(one, 5101, Directory.CreateTempSubdirectory("ga-peer-").FullName);
        using var second = new PeerDiscovery(two, 5102, Directory.CreateTempSubdirectory("ga-peer-").FullName);
        var changed = 0;
        first.PeersChanged += (_, _) => Interlocked.Increment(ref changed);
        first.Start();
        second.Start();

        for (var wait = 0; wait < 100 && (first.Peers.Count == 0 || second.Peers.Count == 0); wait++)
        {
            await Task.Delay(100, TestContext.Current.CancellationToken);
        }

        var found = Assert.Single(first.Peers);
        Assert.Equal((two, 5102, PeerSource.Lan), (found.NodeId, found.Port, found.Source));
        Assert.Equal("127.0.0.1", found.Host);
        Assert.Equal(one, Assert.Single(second.Peers).NodeId);
        Assert.True(changed > 0);
    }

    /// <summary>A peer typed in survives a restart on the same save folder, until it is forgotten.</summary>
    [Fact]
    public void ManualPeerIsKeptUntilRemoved()
    {
        using var save = new TestSave();
        using (var discovery = new PeerDiscovery(save.NodeId, 5103, save.Folder))
        {
            Assert.True(discovery.AddManualPeer("localhost", 5104));
        }

        using var restarted = new PeerDiscovery(save.NodeId, 5103, save.Folder);
        var kept = Assert.Single(restarted.Peers);
        Assert.Equal(("localhost", 5104, PeerSource.Manual), (kept.Host, kept.Port, kept.Source));

        restarted.RemoveManualPeer("localhost", 5104);
        Assert.Empty(new PeerDiscovery(save.NodeId, 5103, save.Folder).Peers);
    }

    /// <summary>
    /// A row added on one copy reaches the other with its stamps, an edit made later wins on both
    /// sides, and the initiating side reports what the merge did.
    /// </summary>
    [Fact]
    public async Task SyncServicesExchangeRowsAndTheLaterEditWins()
    {
        using var one = new TestSave();
        using var two = new TestSave();
        using var serviceOne = Serve(one, out _);
        using var serviceTwo = Serve(two, out var portTwo);
        var peerTwo = new Peer(two.NodeId, ["127.0.0.1"], portTwo, PeerSource.Manual, DateTime.UtcNow);
        // The served side merges on its own task, which may end after the initiator has its
        // answer: its file is read only once it reports the session.
        var served = new SemaphoreSlim(0);
        serviceTwo.Activity += (_, _) => served.Release();

        var ana = one.Character("Ana");
        var first = await serviceOne.SyncWithAsync(peerTwo, TestContext.Current.CancellationToken);

        // The actor and its character row went over.
        Assert.True(first.Succeeded, first.Error);
        Assert.True(await served.WaitAsync(TimeSpan.FromSeconds(10), TestContext.Current.CancellationToken));
        Assert.Equal((0, 0), (first.Merge!.Inserted, first.Merge.Updated));
        using (var read = two.Open())
        {
            var copy = read.Actors.Single(a => a.Id == ana.Id);
            Assert.Equal((ana.UpdatedUtc, one.NodeId), (copy.UpdatedUtc, copy.OriginNodeId));
        }

        // Both edit the same row; the copy that edits last wins on both sides.
        Rename(one, ana.Id, "Ana the Bold");
        Rename(two, ana.Id, "Ana the Wise");
        var second = await serviceOne.SyncWithAsync(peerTwo, TestContext.Current.CancellationToken);
        Assert.True(await served.WaitAsync(TimeSpan.FromSeconds(10), TestContext.Current.CancellationToken));

        Assert.Equal((0, 1), (second.Merge!.Inserted, second.Merge.Updated));
        Assert.Equal("Ana the Wise", one.Open().Actors.Single(a => a.Id == ana.Id).Label);
        Assert.Equal("Ana the Wise", two.Open().Actors.Single(a => a.Id == ana.Id).Label);
    }

    /// <summary>A copy whose save stopped at an earlier migration is refused before any row moves.</summary>
    [Fact]
    public async Task PeerWithAnotherSchemaIsRefused()
    {
        using var one = new TestSave();
        var folder = Directory.CreateTempSubdirectory("ga-old-").FullName;
        var options = SaveFile.Options($"Data Source={Path.Combine(folder, SaveFile.FileName)}");
        var oldNode = Guid.CreateVersion7();
        using (var old = new GameDb(options))
        {
            old.GetService<IMigrator>().Migrate("20260819000406_AddSpellTables");
        }

        using var serviceOne = Serve(one.NodeId, one.Open, out _);
        using var serviceOld = Serve(oldNode, () => new GameDb(options) { NodeId = oldNode }, out var oldPort);
        var result = await serviceOne.SyncWithAsync(new Peer(oldNode, ["127.0.0.1"], oldPort, PeerSource.Manual, DateTime.UtcNow), TestContext.Current.CancellationToken);

        Assert.False(result.Succeeded);
        Assert.Null(result.Merge);
        Assert.Contains("schema is at 20260819000406_AddSpellTables", result.Error);
    }

    /// <summary>A sync service on its own loopback port, serving the save's file.</summary>
    private static SyncService Serve(TestSave save, out int port) => Serve(save.NodeId, save.Open, out port);

    private static SyncService Serve(Guid nodeId, Func<GameDb> open, out int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var service = new SyncService(nodeId, listener, open, discovery: null);
        service.StartListening();
        return service;
    }

    private static void Rename(TestSave save, Guid actorId, string label)
    {
        using var db = save.Open();
        db.Actors.Single(a => a.Id == actorId).Label = label;
        db.SaveChanges();
    }
}

using System.Net;
using System.Net.Sockets;
using GameAccountant.Data.Sync;

namespace GameAccountant.Tests.Data;

/// <summary>Two copies of the game exchanging rows over a loopback socket, as peers do.</summary>
public class SyncTests
{
    /// <summary>Each side gets the other's new rows, and its clock moves past every stamp it took in.</summary>
    [Fact]
    public async Task ExchangeMergesBothWaysAndAdvancesTheClock()
    {
        // One copy's wall clock runs an hour ahead of the other's.
        using var one = new TestSave(new SyncClock(new Ahead()));
        using var two = new TestSave();
        var ana = one.Character("Ana");
        var bo = two.Character("Bo");
        // The seeded rows are the same on both sides and tie, so they are left alone.
        var seeded = one.Db.Actors.Count();

        using var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        using var client = new TcpClient();
        await client.ConnectAsync(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port, TestContext.Current.CancellationToken);
        using var served = await listener.AcceptTcpClientAsync(TestContext.Current.CancellationToken);
        using var gate = new SemaphoreSlim(1);
        var results = await Task.WhenAll(
            SyncProtocol.ExchangeAsync(client.GetStream(), one.NodeId, one.Open, gate, TestContext.Current.CancellationToken),
            SyncProtocol.ExchangeAsync(served.GetStream(), two.NodeId, two.Open, new SemaphoreSlim(1), TestContext.Current.CancellationToken));

        // An actor and its character each way.
        Assert.All(results, r => Assert.Equal((2, 0), (r.Inserted, r.Updated)));
        Assert.Contains("2 new", results[0].ToString());
        using var readTwo = two.Open();
        Assert.Equal(ana.UpdatedUtc, readTwo.Actors.Single(a => a.Id == ana.Id).UpdatedUtc);
        Assert.Equal(seeded, one.Open().Actors.Count(a => a.Id != bo.Id));
        // An edit on the slow copy must still sort after the fast copy's row it took in.
        Assert.True(two.Db.Clock.Next() > ana.UpdatedUtc);
    }

    private sealed class Ahead : TimeProvider
    {
        public override DateTimeOffset GetUtcNow() => base.GetUtcNow().AddHours(1);
    }
}

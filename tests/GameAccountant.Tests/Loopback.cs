using System.Net;
using System.Net.Sockets;

namespace GameAccountant.Tests;

/// <summary>Ports on this machine for the servers the tests start.</summary>
internal static class Loopback
{
    /// <summary>A free loopback port, found by letting the system pick one for a moment.</summary>
    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }
}

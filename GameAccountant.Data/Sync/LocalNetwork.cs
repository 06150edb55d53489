using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Numerics;

namespace GameAccountant.Data.Sync;

/// <summary>
/// The host's own subnet, read off its network interfaces rather than the wire.
/// </summary>
public static class LocalNetwork
{
    /// <summary>
    /// The subnet of the first up interface that has an IPv4 address and a mask, or <c>null</c>
    /// when none has one. Interfaces with an IPv4 gateway are tried first. Loopback and tunnel
    /// adapters are skipped.
    /// </summary>
    public static string? Cidr()
    {
        // Interfaces that are down, loopback or tunnel adapters cannot name the subnet other
        // devices share, so they are dropped before any address is read.
        var candidates = (from n in NetworkInterface.GetAllNetworkInterfaces()
                          where n.OperationalStatus == OperationalStatus.Up &&
                                n.NetworkInterfaceType is not
                                    (NetworkInterfaceType.Loopback or NetworkInterfaceType.Tunnel)
                          select n).ToList();

        // Gateway-bearing first, so a routed LAN interface beats a virtualisation adapter that also
        // has an address and a mask. Everything else stays put.
        return (from n in candidates
                orderby n.GetIPProperties().GatewayAddresses.Any(g =>
                    g.Address.AddressFamily == AddressFamily.InterNetwork) descending
                from unicast in n.GetIPProperties().UnicastAddresses
                where unicast.Address.AddressFamily == AddressFamily.InterNetwork &&
                      unicast.IPv4Mask is not null && !unicast.IPv4Mask.Equals(IPAddress.Any)
                select Cidr(unicast.Address, unicast.IPv4Mask)).FirstOrDefault();
    }

    /// <summary>The prefix of <paramref name="address"/> under <paramref name="mask"/>.</summary>
    /// <remarks>
    /// The prefix length counts the mask's set bits, so it is only meaningful for a contiguous mask.
    /// </remarks>
    public static string Cidr(IPAddress address, IPAddress mask)
    {
        byte[] network = address.GetAddressBytes();
        byte[] netmask = mask.GetAddressBytes();
        int prefix = 0;

        for (int i = 0; i < network.Length; i++)
        {
            network[i] &= netmask[i];
            prefix += BitOperations.PopCount(netmask[i]);
        }

        return $"{new IPAddress(network)}/{prefix}";
    }
}

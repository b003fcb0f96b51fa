/*
 * Holds the IPv4 and IPv6 network configuration: host name, addresses, subnet, gateways and DNS
 * servers. For each family, flags choose automatic assignment of the address and the DNS server.
 * Addresses are plain strings, so no format is checked here.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public class NetworkSetting
{
    public string? HostName { get; set; }

    public bool IsIpAddressObtainedAutomatically { get; set; }

    public bool IsDnsServerObtainedAutomatically { get; set; }

    public string? IpAddress { get; set; }

    public string? SubnetMask { get; set; }

    public string? DefaultGateway { get; set; }

    public string? DnsServerAddress { get; set; }

    public string? WinsServerAddress { get; set; }

    public bool IsIpV6AddressObtainedAutomatically { get; set; }

    public bool IsIpV6DnsServerObtainedAutomatically { get; set; }

    public string? IpV6Address { get; set; }

    /// <summary>
    /// The IPv6 subnet is a prefix length rather than a mask string like SubnetMask.
    /// </summary>
    public int IpV6SubnetPrefixLength { get; set; }

    public string? IpV6DefaultGateway { get; set; }

    public string? IpV6DnsServerAddress { get; set; }

    public string? IpV6AlternateDnsServerAddress { get; set; }
}

using System.Linq;
using System.Text.Json.Serialization;
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

public class SellalixLoopbackProxyOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "LoopbackProxy";

    public bool IgnoreInconclusiveResolution { get; set; }
    public TimeSpan InterfaceChangeInterval { get; set; }
    public string? FakeIpv4Address { get; set; }

    public IReadOnlyCollection<ushort> IncompatibleDnsResourceRecordTypes { get; set; } = [];

    public IReadOnlyCollection<string> ListenerIPv4Addresses { get; set; } = [];

    public IReadOnlyCollection<string> ListenerIPv6Addresses { get; set; } = [];

    public TimeSpan PingIpAddressTimeout { get; set; }

    public int PingIpAddressRetries { get; set; }

    public int ListenerSetupMaxRetries { get; set; }

    public TimeSpan ListenerSetupRetryInterval { get; set; }

    public TimeSpan UpstreamReachabilityInterval { get; set; }

    public int UpstreamReachabilityRetryLimit { get; set; }

    public int UpstreamResolutionFailureLimit { get; set; }

    public TimeSpan LocalDomainResolverTotalTimeout { get; set; }

    public TimeSpan UpstreamResolverTimeout { get; set; }

    public TimeSpan PingLocalDomainResolverTimeout { get; set; }

    public bool IgnoreVpnInterfaces { get; set; }

    public bool IgnoreLegacyVpnInterfaces { get; set; }

    public IReadOnlyCollection<string> IgnoredVpnInterfaceNames { get; set; } = [];

    public IReadOnlyCollection<string> IgnoredVpnInterfaceDescriptions { get; set; } = [];

    public IReadOnlyCollection<string> LocalResolvers { get; set; } = [];

    public string? SharedAccessServiceName { get; set; }

    public string? HostNetworkServiceName { get; set; }

    public TimeSpan ConflictingServiceQueryStatusTimeout { get; set; }

    public TimeSpan NetShCommandTimeout { get; set; }

    public TimeSpan StopProxyPerInterfaceTimeout { get; set; }

    public TimeSpan StopProxyMinimumTimeout { get; set; }

    /// <summary>
    /// CSV of upstream protocol-type names (case-insensitive) in the order
    /// the policy/resolver should first try.
    /// </summary>
    public string? UpstreamProtocolTypeOrder { get; set; }

    [JsonIgnore]
    public UpstreamProtocolType[] UpstreamProtocolTypeOrderList => ParseOrder(UpstreamProtocolTypeOrder);

    public UpstreamAddressFamily UpstreamAddressFamily { get; set; }

    /// <summary>
    /// When true, the restore pass (<c>StopProxyAsync</c>) will use this adapter's current
    /// DHCP-assigned nameservers as the restore target if the adapter's recorded prior static
    /// nameservers are empty or empty-filtered. Defaults to false — proxy teardown is not an
    /// appropriate moment for DHCP inference, and deployments outside client-expected
    /// behavior should opt in explicitly via configuration.
    /// </summary>
    public bool UseDhcpFallbackWhenRestoring { get; set; }

    /// <summary>
    /// True OPT gate: when enabled, each upstream's applies its OPT record to its upstream egress
    /// ONLY if the corresponding <see cref="LocalResolvers"/> entry is in the
    /// <c>RFC1918 ∪ Link-Local ∪ ULA/NAT64 ∪ {127.0.0.0/8}</c> allow-list (see
    /// <c>IPAddressExtensions.IsValidLocalResolver</c>); public-internet local resolvers
    /// are left as a clean pass-through with no OPT.
    ///
    /// Mechanism: rather than mutating the resolver's flat shared EDNS options list (which would
    /// write OPT to every upstream it builds), we attach the options to each upstream's outbound
    /// <c>DnscryptProxy.Lib.Proxy.ProxyTransaction</c> via <c>ProxyUserState</c>. Because
    /// the policy transport is single-fan-out (one transaction per resolver), options stamped
    /// onto the inbound message would otherwise propagate unchanged to every upstream.
    /// Default-off = current behavior (OPT to all upstreams).
    /// </summary>
    public bool IncludeLocalResolversEdnsRecords { get; set; }

    public bool EnableHyperVSupport { get; set; }

    public bool EnableDualStackListener { get; set; }

    /// <summary>
    /// Adapter is given the corresponding resolver of the same class just in case the DHCP assigned
    /// resolver is living inside the VPN tunnel
    /// </summary>
    public IReadOnlyCollection<string> LocalResolversIpV6
    {
        get => LocalResolvers?.Where(o =>
                System.Net.IPAddress.TryParse(o, out var ip) &&
                ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            .ToArray()
               ?? [];
    }

    /// <summary>
    /// Adapter is given the corresponding resolver of the same class just in case the DHCP assigned
    /// resolver is living inside the VPN tunnel
    /// </summary>
    public IReadOnlyCollection<string> LocalResolversIpV4
    {
        get => LocalResolvers?.Where(o =>
                System.Net.IPAddress.TryParse(o, out var ip) &&
                ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
            .ToArray()
               ?? [];
    }

    private static UpstreamProtocolType[] ParseOrder(string? raw)
    {
        if (string.IsNullOrWhiteSpace(raw)) return [];
        return raw.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(token =>
            {
                if (!Enum.TryParse<UpstreamProtocolType>(token, ignoreCase: true, out var p))
                    throw new FormatException($"Invalid UpstreamProtocolType: '{token}'.");
                return p;
            })
            .ToArray();
    }
}

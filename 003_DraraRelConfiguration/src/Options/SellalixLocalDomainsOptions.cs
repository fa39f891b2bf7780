using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixLocalDomainsOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "LocalDomains";

    /// <summary>
    /// Local domains are intended to be used when one has a private DNS resolver for a domain behind
    /// (a) firewall/NAT.
    ///
    /// The mechanism used is to add local resolvers via ‘netsh’, clearly these must be done
    /// while all the proper recovery/verification routines are used to ensure we can safely
    /// return them to their former state.
    ///
    /// PDR-1033
    /// </summary>
    public IReadOnlyCollection<string> LocalDomainsIPv4 { get; set; } = [];

    /// <summary>
    /// This is for IPv6 as we cannot pass a mix of local nameservers to an adapter. We will check the address
    /// given here and convert it to the IPv4 format. At the time of this work the value is the Azure
    /// special address 168.63.129.16.
    ///
    /// PDR-1033
    /// </summary>
    public IReadOnlyCollection<string> LocalDomainsIPv6 { get; set; } = [];

    /// <summary>
    /// Global local domains become the DNS-enabled suffix search list for the "Default Gateway"
    /// interface only. e.g.
    /// test.us, test2.com, contoso.local, imreal.com
    ///
    /// The mechanism here is to add an additional Wins/dns suffix on an adapter in the
    /// second pass of our interface recovery process, clearly while maintaining the previous
    /// settings from before the initial scanning pass of the interfaces on machine.
    ///
    /// Additionally, when we are stopping the proxy this setting will mean that we must remove
    /// any suffixes we set in our second round while putting back the original settings
    /// in the first pass.
    ///
    /// PDR-1659
    /// </summary>
    public IReadOnlyCollection<string> GlobalLocalDomains { get; set; } = [];
}

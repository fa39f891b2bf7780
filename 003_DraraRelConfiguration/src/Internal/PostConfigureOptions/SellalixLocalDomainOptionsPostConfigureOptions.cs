/*
 * Fills in a SellalixLocalDomainsOptions instance after binding. PostConfigure first lets a value
 * under the local machine registry hive replace the global local domain list. It then appends any
 * built-in reverse-lookup and .local suffixes that the IPv4 and IPv6 suffix lists lack. Registry
 * problems are logged and never stop the defaults from being merged. The name argument is ignored,
 * so every named instance gets the same treatment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraraRel.Configuration.Internal.Extensions;
using DraraRel.Configuration.Options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Hosting;
using Microsoft.Win32;

namespace DraraRel.Configuration.Internal.PostConfigureOptions;

/// <summary>
/// Performs some post configure options patterns actions on the <see cref="SellalixLocalDomainsOptions"/> instance
/// that require dependency injection services.
/// </summary>
internal class SellalixLocalDomainOptionsPostConfigureOptions : IPostConfigureOptions<SellalixLocalDomainsOptions> {
    /// <summary>
    /// Defaults merged into LocalDomainsIPv4. Entries are compared as exact, case-sensitive
    /// strings, so ".LOCAL" in configuration does not count as ".local" and the lowercase form is
    /// still appended.
    /// </summary>
    private static readonly IReadOnlyCollection<string> DEFAULT_SUFFIXES_V4 = [
        ".10.in-addr.arpa",   // RFC 1918 reverse
        ".16.172.in-addr.arpa", ".17.172.in-addr.arpa", ".18.172.in-addr.arpa", ".19.172.in-addr.arpa", // RFC 1918 reverse
        ".20.172.in-addr.arpa", ".21.172.in-addr.arpa", ".22.172.in-addr.arpa", ".23.172.in-addr.arpa", // RFC 1918 reverse
        ".24.172.in-addr.arpa", ".25.172.in-addr.arpa", ".26.172.in-addr.arpa", ".27.172.in-addr.arpa", // RFC 1918 reverse
        ".28.172.in-addr.arpa", ".29.172.in-addr.arpa",  ".30.172.in-addr.arpa", ".31.172.in-addr.arpa", // RFC 1918 reverse
        ".168.192.in-addr.arpa",  // RFC 1918 reverse
        ".2.0.192.in-addr.arpa", // RFC 5737 reverse
        ".100.51.198.in-addr.arpa", // RFC 5737 reverse
        ".113.0.203.in-addr.arpa", // RFC 5737 reverse
        ".local" // .local TLD (RFC 6762 — mDNS)
    ];

    /// <summary>
    /// Merged into LocalDomainsIPv6 the same way as the IPv4 list: missing entries are appended
    /// after the configured ones, which stay in place.
    /// </summary>
    private static readonly IReadOnlyCollection<string> DEFAULT_SUFFIXES_V6 = [
        ".8.b.d.0.1.0.0.2.ip6.arpa", // Documentation block for ipv6 reverse (RFC 3849)
        ".local" // .local TLD (RFC 6762 — mDNS)
    ];

    private ILogger<SellalixLocalDomainOptionsPostConfigureOptions> _logger;
    private readonly IHostEnvironment _hostEnvironment;

    public SellalixLocalDomainOptionsPostConfigureOptions(ILogger<SellalixLocalDomainOptionsPostConfigureOptions> logger, IHostEnvironment hostEnvironment) {
        _logger = logger;
        _hostEnvironment = hostEnvironment;
    }

    public void PostConfigure(string name, SellalixLocalDomainsOptions options) {
        // Runs before the merge but only touches GlobalLocalDomains, so the per-family suffix
        // lists below come from configuration alone.
        ReadRegistryCollectionValues(options);

        // Except keeps the default order, drops duplicates and throws if the configured list is
        // null. Example: a configured list of [".10.in-addr.arpa", ".corp"] leaves the 21 other
        // IPv4 defaults missing. The result is those two entries followed by the 21 in default
        // order.
        var missingSuffixesV4 = DEFAULT_SUFFIXES_V4.Except(options.LocalDomainsIPv4);

        if (missingSuffixesV4.Any()) {
            _logger.LogTrace("Encountered Missing IPv4 Suffixes in Configuration. Will add them to configuration: {MissingIPv4Suffixes}.", missingSuffixesV4);
            // The new list is built before it is assigned, so configured entries come first and
            // keep their order.
            options.LocalDomainsIPv4 = [..options.LocalDomainsIPv4, ..missingSuffixesV4];
        }

        var missingSuffixesV6 = DEFAULT_SUFFIXES_V6.Except(options.LocalDomainsIPv6);

        if (missingSuffixesV6.Any()) {
            _logger.LogTrace("Encountered Missing IPv6 Suffixes in Configuration. Will add them to configuration: {MissingIPv6Suffixes}.", missingSuffixesV6);
            options.LocalDomainsIPv6 = [..options.LocalDomainsIPv6, ..missingSuffixesV6];
        }
    }

    private void ReadRegistryCollectionValues(SellalixLocalDomainsOptions options) {
        try {
            // The subkey is opened read-only, and which one is chosen depends on the host
            // environment check. A missing subkey only logs a warning and leaves the options as
            // bound.
            using (var localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default)) {
                var rootKey =  _hostEnvironment.IsWhitelabeled() ? @"SOFTWARE\DNSAgent\Agent" : @"SOFTWARE\DraraRel\Agent";
                using (var key = localMachine.OpenSubKey(rootKey, false)) {
                    if (key == null) {
                        _logger.LogWarning("Unable to read values from the registry.");
                        return;
                    }

                    if (key.TryReadCommaSeparatedStringValue("DNSDomainSuffixList", out var globalSuffixList)) {
                        _logger.LogDebug("Found DNS Domain Suffix List in Registry. Will replace existing configuration values.");
                        // A successful read replaces the configured list outright rather than
                        // merging. A null result becomes an empty list.
                        options.GlobalLocalDomains = globalSuffixList ?? Array.Empty<string>();
                    }
                }
            }
        } catch (Exception ex) {
            // Any registry exception is logged and swallowed, so PostConfigure still goes on to
            // merge the default suffixes.
            _logger.LogError(ex,"An error occurred while reading values from the registry.");
        }
    }
}

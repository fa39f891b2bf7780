/*
 * Completes a SellalixLoopbackProxyOptions instance after binding, in a fixed order. First,
 * registry values under the local machine hive may replace the VPN ignore lists and the upstream
 * protocol order. Next, defaults fill an empty protocol order or listener list and are appended to
 * lists missing them. Last, the stop-proxy timeouts are clamped. Because the registry step runs
 * first, registry-supplied VPN lists still end up containing every built-in VPN name, and clamping
 * last lets the per-interface budget be compared with the already clamped netsh timeout.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Linq;
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Internal.Extensions;
using DraraRel.Configuration.Options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Hosting;
using Microsoft.Win32;

namespace DraraRel.Configuration.Internal.PostConfigureOptions;

/// <summary>
/// Performs some post configure options patterns actions on the <see cref="SellalixLoopbackProxyOptions"/> instance
/// that require dependency injection services.
/// </summary>
internal class SellalixLoopbackProxyOptionsPostConfigureOptions : IPostConfigureOptions<SellalixLoopbackProxyOptions> {
    /// <summary>
    /// Stored into the string option as "StandardUdp,StandardTcp,DnsOverTls" when no order is
    /// configured. The registry tokens UDP, TCP and TCP-TLS map onto these three values.
    /// </summary>
    private static readonly UpstreamProtocolType[] DEFAULT_UPSTREAM_PROTOCOL_TYPE_ORDER = {
        UpstreamProtocolType.StandardUdp,
        UpstreamProtocolType.StandardTcp,
        UpstreamProtocolType.DnsOverTls
    };
    
    /// <summary>
    /// Record type numbers are appended to IncompatibleDnsResourceRecordTypes when absent, and
    /// values already configured are kept.
    /// </summary>
    private static readonly IReadOnlyCollection<UInt16> DEFAULT_INCOMPATIBLE_DNS_RESOURCE_RECORD_TYPES = [
        64 // SVCB
    ];
    
    private ILogger<SellalixLoopbackProxyOptionsPostConfigureOptions> _logger;
    private readonly IHostEnvironment _hostEnvironment;
    
    public SellalixLoopbackProxyOptionsPostConfigureOptions(ILogger<SellalixLoopbackProxyOptionsPostConfigureOptions> logger, IHostEnvironment hostEnvironment) {
        _logger = logger;
        _hostEnvironment = hostEnvironment;
    }

    /// <summary>
    /// Used only when no IPv4 listener is configured, and then as the whole list rather than
    /// merged. The same shared collection instance is assigned to the options.
    /// </summary>
    private static readonly IReadOnlyCollection<string> DEFAULT_LISTENER_IPv4_ADDRESSES = [
        "127.0.0.2",
        "127.0.0.3", 
        "127.0.0.4",
        "127.0.0.1"
    ];
    
    private static readonly IReadOnlyCollection<string> DEFAULT_LISTENER_IPv6_ADDRESSES = [
        "::1"
    ];
    
    /// <summary>
    /// Matched as exact strings against both the ignored names list and the ignored descriptions
    /// list, so each default is appended to each list independently.
    /// </summary>
    private static readonly IReadOnlyCollection<string> DEFAULT_VPN_INTERFACE_NAMES_OR_DESCRIPTIONS = [
        "vpn",
        "sonicwall",
        "any connect",
        "anyconnect",
        "pangp",
        "fortinet"
    ];

    // netsh timeout bounds. 1s minimum prevents stopping the proxy with a too-low timeout; 30s maximum bounds a single netsh command.
    private static readonly TimeSpan MIN_NETSH_COMMAND_TIMEOUT = TimeSpan.FromSeconds(1);
    private static readonly TimeSpan MAX_NETSH_COMMAND_TIMEOUT = TimeSpan.FromSeconds(30);

    // Per-interface budget bounds. Floor of 1s prevents zero/negative values; ceiling of 5 minutes bounds the time spent per interface.
    private static readonly TimeSpan MIN_STOP_PROXY_PER_INTERFACE_TIMEOUT = TimeSpan.FromSeconds(1);
    private static readonly TimeSpan MAX_STOP_PROXY_PER_INTERFACE_TIMEOUT = TimeSpan.FromMinutes(5);

    // Global budget bounds. Same rationale.
    private static readonly TimeSpan MIN_STOP_PROXY_MINIMUM_TIMEOUT = TimeSpan.FromSeconds(1);
    private static readonly TimeSpan MAX_STOP_PROXY_MINIMUM_TIMEOUT = TimeSpan.FromMinutes(5);

    public void PostConfigure(string name, SellalixLoopbackProxyOptions options) {
        // Must come first, because the default and merge steps below inspect the values it may
        // have replaced.
        ReadRegistryCollectionValues(options);
        
        // The order is held as a string, so null and empty both count as unset. A non-empty order
        // written by the registry step prevents the default.
        if ((options.UpstreamProtocolTypeOrder?.Length ?? 0) == 0) {
            _logger.LogTrace("Encountered Empty Upstream Protocol Order. Will set default order: {UpstreamProtocolTypeOrder}.", DEFAULT_UPSTREAM_PROTOCOL_TYPE_ORDER);
            options.UpstreamProtocolTypeOrder = string.Join(",", Array.ConvertAll(DEFAULT_UPSTREAM_PROTOCOL_TYPE_ORDER, x => x.ToString()));
        }
        
        // Appending keeps the configured values first. Except throws if the configured collection
        // is null.
        var missingIncompatibleDnsResourceRecordTypes = DEFAULT_INCOMPATIBLE_DNS_RESOURCE_RECORD_TYPES?.Except(options.IncompatibleDnsResourceRecordTypes);

        if (missingIncompatibleDnsResourceRecordTypes != null && missingIncompatibleDnsResourceRecordTypes.Any()) {
            _logger.LogTrace("Encountered Missing Incompatible DNS Resource Record Types. Will add missing defaults: {MissingIncompatibleDnsResourceRecordTypes}.", missingIncompatibleDnsResourceRecordTypes);
            options.IncompatibleDnsResourceRecordTypes = [..options.IncompatibleDnsResourceRecordTypes, ..missingIncompatibleDnsResourceRecordTypes];
        }
        
        // Runs after the registry step, so a registry list that omits a default such as "vpn" gets
        // it appended back.
        var missingIgnoredVpnInterfaceNames = DEFAULT_VPN_INTERFACE_NAMES_OR_DESCRIPTIONS?.Except(options.IgnoredVpnInterfaceNames);

        if (missingIgnoredVpnInterfaceNames != null && missingIgnoredVpnInterfaceNames.Any()) {
            _logger.LogTrace("Encountered Missing Ignored VPN Interface Names. Will add missing defaults: {MissingIgnoredVpnInterfaceNames}.", missingIgnoredVpnInterfaceNames);
            options.IgnoredVpnInterfaceNames = [..options.IgnoredVpnInterfaceNames, ..missingIgnoredVpnInterfaceNames];
        }
        
        var missingIgnoredVpnInterfaceDescriptions = DEFAULT_VPN_INTERFACE_NAMES_OR_DESCRIPTIONS?.Except(options.IgnoredVpnInterfaceDescriptions);
        
        if (missingIgnoredVpnInterfaceDescriptions != null && missingIgnoredVpnInterfaceDescriptions.Any()) {
            _logger.LogTrace("Encountered Missing Ignored VPN Interface Descriptions. Will add missing defaults: {MissingIgnoredVpnInterfaceDescriptions}.", missingIgnoredVpnInterfaceDescriptions);
            options.IgnoredVpnInterfaceDescriptions = [..options.IgnoredVpnInterfaceDescriptions, ..missingIgnoredVpnInterfaceDescriptions];
        }

        // Any existing entry, even a single one, suppresses all four defaults.
        if (options.ListenerIPv4Addresses.Count == 0) {
            _logger.LogTrace("Encountered Empty IPv4 Listener Addresses. Will set default addresses: {ListenerIPv4Addresses}.", DEFAULT_LISTENER_IPv4_ADDRESSES);
            options.ListenerIPv4Addresses = DEFAULT_LISTENER_IPv4_ADDRESSES;
        }
        
        if (options.ListenerIPv6Addresses.Count == 0) {
            _logger.LogTrace("Encountered Empty IPv6 Listener Addresses. Will set default addresses: {ListenerIPv6Addresses}.", DEFAULT_LISTENER_IPv6_ADDRESSES);
            options.ListenerIPv6Addresses = DEFAULT_LISTENER_IPv6_ADDRESSES;
        }

        EnforceStopTimeoutBounds(options);
    }

    /// <summary>
    /// Clamps the three timeouts into their ranges, then ties the per-interface budget to the netsh
    /// timeout. Example: a NetShCommandTimeout of 45s becomes 30s, and a
    /// StopProxyPerInterfaceTimeout of 10s stays 10s after clamping but is then raised to 30s. The
    /// netsh maximum of 30s is below the per-interface maximum of 5 minutes, so the raise can never
    /// push the budget past its own bound. StopProxyMinimumTimeout is clamped on its own, with no
    /// link to the others.
    /// </summary>
    private void EnforceStopTimeoutBounds(SellalixLoopbackProxyOptions options) {
        options.NetShCommandTimeout = ClampTimeSpan(
            nameof(SellalixLoopbackProxyOptions.NetShCommandTimeout),
            options.NetShCommandTimeout,
            MIN_NETSH_COMMAND_TIMEOUT,
            MAX_NETSH_COMMAND_TIMEOUT);

        options.StopProxyPerInterfaceTimeout = ClampTimeSpan(
            nameof(SellalixLoopbackProxyOptions.StopProxyPerInterfaceTimeout),
            options.StopProxyPerInterfaceTimeout,
            MIN_STOP_PROXY_PER_INTERFACE_TIMEOUT,
            MAX_STOP_PROXY_PER_INTERFACE_TIMEOUT);

        options.StopProxyMinimumTimeout = ClampTimeSpan(
            nameof(SellalixLoopbackProxyOptions.StopProxyMinimumTimeout),
            options.StopProxyMinimumTimeout,
            MIN_STOP_PROXY_MINIMUM_TIMEOUT,
            MAX_STOP_PROXY_MINIMUM_TIMEOUT);

        // Make sure a single interface's budget can at least accommodate one netsh call's own timeout.
        if (options.StopProxyPerInterfaceTimeout < options.NetShCommandTimeout) {
            _logger.LogWarning("StopProxyPerInterfaceTimeout ({StopProxyPerInterfaceTimeout}) is less than NetShCommandTimeout ({NetShCommandTimeout}); " +
                               "no interface could ever complete even one netsh call within its budget. Raising StopProxyPerInterfaceTimeout to match.",
                options.StopProxyPerInterfaceTimeout, options.NetShCommandTimeout);
            // Raised rather than rejected, so no exception is thrown and the budget equals exactly
            // one netsh call.
            options.StopProxyPerInterfaceTimeout = options.NetShCommandTimeout;
        }
    }

    /// <summary>
    /// Bounds are inclusive, so a value equal to min or max is returned without a warning. Example:
    /// TimeSpan.Zero or a negative value with a min of 1s returns 1s, and 10 minutes with a max of
    /// 5 minutes returns 5 minutes.
    /// </summary>
    private TimeSpan ClampTimeSpan(string propertyName, TimeSpan value, TimeSpan min, TimeSpan max) {
        if (value < min) {
            _logger.LogWarning("{PropertyName} value of {Value} is below the minimum of {Min}; clamping to the minimum.", propertyName, value, min);
            return min;
        }

        if (value > max) {
            _logger.LogWarning("{PropertyName} value of {Value} exceeds the maximum of {Max}; clamping to the maximum.", propertyName, value, max);
            return max;
        }

        return value;
    }
    
    /// <summary>
    /// Reads three optional comma-separated values from the agent subkey chosen by the host
    /// environment check, opened read-only. Any exception is logged and swallowed, leaving whatever
    /// was already set, and the defaults in PostConfigure still apply.
    /// </summary>
    private void ReadRegistryCollectionValues(SellalixLoopbackProxyOptions options) {
        try {
            using (RegistryKey localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default)) {
                var rootKey =  _hostEnvironment.IsWhitelabeled() ? @"SOFTWARE\DNSAgent\Agent" : @"SOFTWARE\DraraRel\Agent";
                using (var key = localMachine.OpenSubKey(rootKey, false)) {
                    if (key == null) {
                        _logger.LogWarning("Unable to read values from the registry.");
                        return;
                    }

                    if (key.TryReadCommaSeparatedStringValue("IgnoreVpnInterfacesNames", out var vpnInterfacesNamesToIgnore)) {
                        _logger.LogDebug("Found Ignored VPN Interface Names in Registry. Will replace existing values in Configuration.");
                        // Replaces the configured names outright. A null result becomes an empty
                        // list, which PostConfigure then refills with the defaults.
                        options.IgnoredVpnInterfaceNames = vpnInterfacesNamesToIgnore ?? Array.Empty<string>();
                    }
                    
                    if (key.TryReadCommaSeparatedStringValue("IgnoreVpnInterfacesDescriptions", out var vpnInterfacesDescriptionsToIgnore)) {
                        _logger.LogDebug("Found Ignored VPN Interface Descriptions in Registry. Will replace existing values in Configuration.");
                        options.IgnoredVpnInterfaceDescriptions = vpnInterfacesDescriptionsToIgnore ?? Array.Empty<string>();
                    }

                    if (key.TryReadCommaSeparatedStringValue("UpstreamOrder", out var upstreamTypesOrder)) {
                        // Tokens are matched after upper-casing, so "udp" and "Tcp-Tls" are
                        // accepted. Unrecognized tokens are skipped and repeated tokens are kept.
                        // Example: "tcp-tls,udp,foo" becomes "DnsOverTls,StandardUdp".
                        var upstreamTypesOrderList = new List<UpstreamProtocolType>();
                        foreach (var upstreamType in upstreamTypesOrder ?? Array.Empty<string>()) {
                            switch (upstreamType.ToUpper()) {
                                case "UDP":
                                    upstreamTypesOrderList.Add(UpstreamProtocolType.StandardUdp);
                                    break;
                                case "TCP":
                                    upstreamTypesOrderList.Add(UpstreamProtocolType.StandardTcp);
                                    break;
                                case "TCP-TLS":
                                    upstreamTypesOrderList.Add(UpstreamProtocolType.DnsOverTls);
                                    break;
                            }
                        }

                        // If no token was recognized, the existing order is left as configured,
                        // and PostConfigure may still fall back to the default order.
                        if (upstreamTypesOrderList.Count > 0) {
                            _logger.LogDebug("Found Upstream Protocol Type Order in Registry. Will replace existing values in Configuration.");
                            options.UpstreamProtocolTypeOrder = string.Join(",", upstreamTypesOrderList.Select(x => x.ToString()));
                        }
                    }
                }
            }
        } catch (Exception ex) {
            _logger.LogError(ex,"An error occurred while reading values from the registry.");
        }
    }
}

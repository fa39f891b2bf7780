using System;
using System.Collections.Generic;
using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Contains all the configuration properties for the DraraRel transparent proxy.
/// </summary>
public class SellalixTransparentProxyOptions : ISellalixCommonOption {
    /// <summary>
    /// The Key under which the applications configuration resides in the configuration files.
    /// </summary>
    public static string ConfigurationKey => "TransparentProxy";

    /// <summary>
    /// Gets the list of network addresses (IPv4 and IPv6 in CIDR notation) whose 
    /// HTTP and HTTPS traffic should be intercepted for block page rendering.
    /// </summary>
    public IReadOnlyCollection<string> BlockPageNetworks { get; set; } = Array.Empty<string>();

    /// <summary>
    /// Gets the distinguished name of the certificate authority.
    /// </summary>
    public string CertificateAuthorityDistinguishedName { get; set; }

    /// <summary>
    /// Gets the time offset to subtract from the current time when setting the not before time of the certificate authority.
    /// </summary>
    public TimeSpan CertificateAuthorityNotBeforeTime { get; set; }

    /// <summary>
    /// Gets the time offset to add to the current time when setting the not after time of the certificate authority.
    /// </summary>
    public TimeSpan CertificateAuthorityNotAfterTime { get; set; }

    /// <summary>
    /// Determines whether to perform precheck to determine if the apex domain is blocked before responding.
    /// </summary>
    public bool UsePrecheck { get; set; }

    /// <summary>
    /// Gets the response timeout for all upstream DNS requests.
    /// </summary>
    public TimeSpan ResponseTimeout { get; set; }

    /// <summary>
    /// Should the downstream EDNS0 records from the local resolver be included in the response from the proxy.
    /// </summary>
    public bool IncludeLocalResolverEdns0Records { get; set; }

    /// <summary>
    /// Should the precheck response be respected when it returns an empty response to indicate that all resource 
    /// record types should be sent to the proxy.
    /// </summary>
    /// <remarks>WARNING: This will result in higher traffic volume due to the high volume of DNS requests made by certain browsers.</remarks>
    public bool PrecheckRespectEmptyResponsesAsAdvertising { get; set; }

    /// <summary>
    /// Determines whether to fail open when the precheck fails (failure or timeout), instead of failing closed where it returns the block page by default.
    /// </summary>
    public bool PrecheckFailOpen { get; set; }
    
    /// <summary>
    /// Gets the interval to wait between sending network information updates to the service.
    /// </summary>
    public TimeSpan NetworkInformationRefreshInterval { get; set; }
    
    /// <summary>
    /// Determines whether to use the policy service to perform the precheck.
    /// </summary>
    public bool UsePolicyServiceForPreCheck { get; set; }
    
    /// <summary>
    /// Gets the IPv4 listening address for the transparent proxy.
    /// </summary>
    public string ListeningAddressIPv4 { get; set; }
    
    /// <summary>
    /// Gets the IPv6 listening address for the transparent proxy.
    /// </summary>
    public string ListeningAddressIPv6 { get; set; }
}

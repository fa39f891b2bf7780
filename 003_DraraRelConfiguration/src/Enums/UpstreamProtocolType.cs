namespace DraraRel.Configuration.Enums;

/// <summary>
/// Enum value describing the upstream protocol types supported by the <see cref="UpstreamDnsAvailabilityService"/>
/// </summary>
public enum UpstreamProtocolType
{
    /// <summary>
    /// Standard UDP Query (RFC1035 5.2.1)
    /// </summary>
    StandardUdp = 0,
    
    /// <summary>
    /// Standard TCP Query (RFC1035 4.2.2)
    /// </summary>
    StandardTcp = 1,
    
    /// <summary>
    /// DNS Over TLS (RFC7858)
    /// </summary>
    DnsOverTls = 2
}

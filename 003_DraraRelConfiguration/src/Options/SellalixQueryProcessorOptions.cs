using DraraRel.Configuration.Interfaces;
namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixQueryProcessorOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "QueryProcessor";

    /// <summary>
    ///     Due to DNSCrypt this is a non-changeable setting
    /// </summary>
    public string? StandardServerIPv4Primary { get; set; }

    /// <summary>
    ///     Due to DNSCrypt this is a non-changeable setting
    /// </summary>
    public string? StandardServerIPv4Secondary { get; set; }

    /// <summary>
    ///     Due to DNSCrypt this is a non-changeable setting
    /// </summary>
    public string? StandardServerIPv6Primary { get; set; }

    /// <summary>
    ///     Due to DNSCrypt this is a non-changeable setting
    /// </summary>
    public string? StandardServerIPv6Secondary { get; set; }

    /// <summary>
    ///     Due to DNSCrypt & DNS over TLS this is a non-changeable setting except for whitelabel hostnames.
    /// </summary>
    public string? TlsServerIPv4PrimaryHostname { get; set; }

    /// <summary>
    ///     Due to DNSCrypt & DNS over TLS this is a non-changeable setting except for whitelabel hostnames.
    ///
    ///     Although DNS Agent uses hostname by default for IPv4, it needs to support falling-back to an IP address
    ///     for internal/on-prem DNS Agent network communication analogous to IPv6.
    /// </summary>
    public string? TlsServerIPv4Primary { get; set; }

    /// <summary>
    ///     Due to DNSCrypt & DNS over TLS this is a non-changeable setting except for whitelabel hostnames.
    /// </summary>
    public string? TlsServerIPv4SecondaryHostname { get; set; }

    /// <summary>
    ///     Due to DNSCrypt & DNS over TLS this is a non-changeable setting except for whitelabel hostnames.
    ///
    ///     Although DNS Agent uses hostname by default for IPv4, it needs to support falling-back to an IP address
    ///     for internal/on-prem DNS Agent network communication analogous to IPv6.
    /// </summary>
    public string? TlsServerIPv4Secondary { get; set; }

    /// <summary>
    ///     Due to DNSCrypt & DNS over TLS this is a non-changeable setting except for whitelabel hostnames.
    /// </summary>
    public string? TlsServerIPv6PrimaryHostname { get; set; }

    /// <summary>
    ///     Due to DNSCrypt & DNS over TLS this is a non-changeable setting except for whitelabel hostnames.
    /// </summary>
    public string? TlsServerIPv6Primary { get; set; }

    /// <summary>
    ///     Due to DNSCrypt & DNS over TLS this is a non-changeable setting except for whitelabel hostnames.
    /// </summary>
    public string? TlsServerIPv6SecondaryHostname { get; set; }

    /// <summary>
    ///     Due to DNSCrypt & DNS over TLS this is a non-changeable setting except for whitelabel hostnames.
    /// </summary>
    public string? TlsServerIPv6Secondary { get; set; }

    /// <summary>
    ///     This is a DNSCrypt/DNSLog/SafeSearch/DNS Stamp setting,
    ///     and this is a NOT LIVE setting. It needs to be defined here so that
    ///     when stamps are being loaded they respect these overrides.
    ///
    ///     It also means that if the values are changed in code, then we
    ///     need to ask the admin to either uninstall +
    ///     re-install / repair to get a new copy of the
    ///     engine to support this info.
    ///
    ///     If we need to update the stamps we need to run this code within the package:
    ///     Internal.Helpers.QueryProcessor.SetNewDNSCryptStampAsync
    /// </summary>
    public string? PingDnsDomain { get; set; }

    /// <summary>
    ///     This is a DNSCrypt/DNSLog/SafeSearch/DNS Stamp setting,
    ///     and this is a NOT LIVE setting. It needs to be defined here so that
    ///     when stamps are being loaded they respect these overrides.
    ///
    ///     It also means that if the values are changed in code, then we
    ///     need to ask the admin to either uninstall +
    ///     re-install / repair to get a new copy of the
    ///     engine to support this info.
    ///
    ///     If we need to update the stamps we need to run this code within the package:
    ///     Internal.Helpers.QueryProcessor.SetNewDNSCryptStampAsync
    /// </summary>
    public string? UnknownDnsDomain { get; set; }

    /// <summary>
    ///     This is a DNSCrypt/DNSLog/SafeSearch/DNS Stamp setting,
    ///     and this is a NOT LIVE setting. It needs to be defined here so that
    ///     when stamps are being loaded they respect these overrides.
    ///
    ///     It also means that if the values are changed in code, then we
    ///     need to ask the admin to either uninstall +
    ///     re-install / repair to get a new copy of the
    ///     engine to support this info.
    ///
    ///     If we need to update the stamps we need to run this code within the package:
    ///     Internal.Helpers.QueryProcessor.SetNewDNSCryptStampAsync
    /// </summary>
    public string? ErrorDnsDomain { get; set; }
}

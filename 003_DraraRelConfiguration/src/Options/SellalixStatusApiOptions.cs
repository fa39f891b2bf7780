using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
///     These are legacy settings for the parent/child proxy communication status client(s).
///
///
///     They were created so that the client can still function as a TrayIcon client as
///     soon as a WEM 1.0.5 (by default) server is configured. It is earlier than the final
///     windows service split to allow for expedited customer need.
///
///     See also:
///         Internal.Helpers.FileConstants
///
///     This is a pass-through library setting(s) only.
/// </summary>
public class SellalixStatusApiOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "StatusApi";

    public bool EnableLegacyDnsStatusApi { get; set; } = true;
    public string LegacyDnsStatusDomainName { get; set; } = "status.trayicon";

    public string LegacyDnsLocalDomainsDomainName { get; set; } = "localdomains.trayicon";
}

using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixFilteringOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "Filtering";

    /// <summary>
    /// If true, the proxy will set IP for the proxied interfaces to local host.
    /// If set to false, we will stop and remove the proxy and restore the DNS settings on all interfaces being proxied.
    /// </summary>
    public bool IsEnabled { get; set; }
    public bool ClearRegistryOnUninstall { get; set; }
}

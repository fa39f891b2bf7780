using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixCyberSightOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "CyberSight";

    public bool IsEnabled { get; set; }
    public bool IsBrowserExtensionEnabled { get; set; }

    public string? CyberSightDownloadUrl { get; set; }
}

using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixLogCachingOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "LogCaching";

    public string? RelativeBasePath { get; set; }
    public string? LogDbName { get; set; }
    public string? FeaturesDbName { get; set; }
    public long MinimumRecordMilliseconds { get; set; }
}

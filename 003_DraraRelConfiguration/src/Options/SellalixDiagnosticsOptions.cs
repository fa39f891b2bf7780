using DraraRel.Configuration.Interfaces;
namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixDiagnosticsOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "Diagnostics";
    public string? DownloadUrl { get; set; }
    public TimeSpan UpdateInterval { get; set; }
    public int DownloadRetries { get; set; }
    public string? ScriptFileName { get; set; }
    public string? DiagnosticsZipFileName { get; set; }
    public string? ScriptDownloadUrlBase { get; set; }
    public string? DiagnosticsDirectory { get; set; }
}

using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixNtpTimeProviderOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "NtpTimeProvider";

    public string? ServerAddress { get; set; }
    public int Port { get; set; }
    public TimeSpan Timeout { get; set; }
    public TimeSpan UpdateInterval { get; set; }
}

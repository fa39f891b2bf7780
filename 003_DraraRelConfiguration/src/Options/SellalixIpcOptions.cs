using DraraRel.Configuration.Interfaces;
namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixIpcOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "IPC";
    public TimeSpan ResponseTimeout { get; set; }
    public string? NamedPipeName { get; set; }
}

using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixBlockPageOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "BlockPage";

    public string? IPv4Address { get; set; }
    public string? IPv6Address { get; set; }

    public string? FilterShAddress { get; set; }

    public IReadOnlyCollection<string> FilterShSuffixes { get; set; } = [];
}

using DraraRel.Configuration.Interfaces;
namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixRegistrationOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "Registration";

    public string? SiteKey { get; set; }

    /// <summary>
    /// If the site key is a valid device setup code UUID then this is the registered OrgCustomInstallerKey
    /// </summary>
    public Guid? ClientId { get; set; }

    /// <summary>
    /// The custom hostname to send to the network registration API
    /// </summary>
    public string? CustomHostname { get; set; }

    /// <summary>
    /// The registered site's ID
    /// </summary>
    public long? SiteId { get; set; }

    public bool IsRegistered { get; set; }

    public IReadOnlyCollection<string> CustomTags { get; set; } = [];

    public string? DeviceId { get; set; }
}

using DraraRel.Configuration.Interfaces;
namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixMessageProcessorOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "MessageProcessor";

    public string? UpstreamUrl { get; set; }
    
    /// <summary>
    /// Maximum number of messages that are included within a single, upstream message.
    /// </summary>
    public int MaxBatchSize { get; set; } = 500;

    /// <summary>
    /// Time to wait before for the upstream to respond before considering the operation has timed out.
    /// </summary>
    public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

    public TimeSpan UploadInterval { get; set; } = TimeSpan.FromMinutes(5);

    /// <summary>
    /// Interval in which message processor failure records are stored. By default, a 15 day period is used.
    /// Changes to this setting should also contemplate revisions to the policy service.
    ///
    /// For example, changing this setting to a long duration may result in undesired behavior whereby the policy service
    /// naturally returns all messages processed since that time. If other settings are changed to facilitate more 
    /// message processing as a result of that, the agent must be uninstalled and retained again to take effect.
    /// </summary>
    public TimeSpan ApiFailureRecordRetentionPeriod { get; set; } = TimeSpan.FromDays(15);
}

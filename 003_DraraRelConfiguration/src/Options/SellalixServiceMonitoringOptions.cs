using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Controls the SELLALIX service watchdog.
/// </summary>
public class SellalixServiceMonitoringOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "ServiceMonitoring";

    /// <summary>
    /// How often the monitor checks each configured service.
    /// </summary>
    public TimeSpan Interval { get; set; }

    /// <summary>
    /// Minimum time a service must have been continuously unexpectedly stopped before
    /// a remediation start is issued. Avoids racing with automatic recovery or with
    /// deliberate user-initiated stops.
    /// </summary>
    public TimeSpan RemediationGracePeriod { get; set; }

    /// <summary>
    /// Maximum time a single QueryStatus call may take before the check is considered
    /// indeterminate. Protects the tick from a slow/hung SCM query.
    /// </summary>
    public TimeSpan ServiceQueryTimeout { get; set; }

    /// <summary>
    /// Maximum time StartService may take before a remediation attempt is abandoned.
    /// Does not wait for the service to reach Started — only that the start command
    /// was accepted within this window.
    /// </summary>
    public TimeSpan RemediationTimeout { get; set; }

    /// <summary>
    /// Skip service monitoring checks during system startup grace period. This is so that monitoring does not
    /// attempt setup while primary RPC and setup services are still starting.
    /// </summary>
    public TimeSpan BootTimeGracePeriod { get; set; }
}

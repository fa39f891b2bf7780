/*
 * Lists the filtering service's operational states and turns each into two display strings. Only
 * the five Filtering* states have their own text. For Unconfigured through Stopping, the
 * connection mode reads "Not connected" and the filtering mode falls back to the state's name.
 */
namespace DraraRel.Ipc;

/// <summary>
/// What the filtering service is doing.
/// </summary>
public enum FilteringServiceOperationalState
{
    Unconfigured,
    Networking,
    Ready,
    Operational,
    Stopping,
    FilteringNotStarted,
    FilteringWithEncryptedLoopback,
    FilteringWithTransparentPoint,
    FilteringPreChecksComplete,
    FilteringUsingSplitHorizon,
}

/// <summary>
/// The tray's snapshot factory uses both methods. Example: FilteringWithTransparentPoint gives
/// connection "Transparent point" and filtering "Filtering", while Ready gives "Not connected" and
/// "Ready". A state added to the enum gets these fallbacks unless a case is added for it.
/// </summary>
public static class FilteringServiceOperationalStateExtensions
{
    /// <summary>
    /// How DNS traffic reaches the filter in this state.
    /// </summary>
    public static string ToConnectionModeDisplay(this FilteringServiceOperationalState state) => state switch
    {
        FilteringServiceOperationalState.FilteringNotStarted => "Unencrypted loopback",
        FilteringServiceOperationalState.FilteringWithEncryptedLoopback => "Encrypted loopback",
        FilteringServiceOperationalState.FilteringWithTransparentPoint => "Transparent point",
        FilteringServiceOperationalState.FilteringPreChecksComplete => "Transparent point (pre-checks complete)",
        FilteringServiceOperationalState.FilteringUsingSplitHorizon => "Split horizon",
        _ => "Not connected",
    };

    /// <summary>
    /// Whether and how the filter runs in this state.
    /// </summary>
    public static string ToFilteringModeDisplay(this FilteringServiceOperationalState state) => state switch
    {
        FilteringServiceOperationalState.FilteringNotStarted => "Not started",
        FilteringServiceOperationalState.FilteringWithEncryptedLoopback
            or FilteringServiceOperationalState.FilteringWithTransparentPoint => "Filtering",
        FilteringServiceOperationalState.FilteringPreChecksComplete => "Filtering (pre-checks complete)",
        FilteringServiceOperationalState.FilteringUsingSplitHorizon => "Filtering (split horizon)",
        _ => state.ToString(),
    };
}

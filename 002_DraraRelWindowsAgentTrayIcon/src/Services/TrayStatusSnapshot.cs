/*
 * Plain data for the modern tray window: a severity for the VPN status dot and one snapshot of VPN
 * and agent fields. The text fields default to "Unknown", so a snapshot that sets only some
 * fields, like the unreachable one, shows Unknown for the rest. The severity defaults to Neutral.
 */
namespace DraraRel.WindowsAgent.TrayIcon.Services
{
    /// <summary>
    /// How the VPN's status reads at a glance: the colour of its status dot.
    /// </summary>
    internal enum VpnStatusSeverity
    {
        Neutral,
        Good,
        Bad,
    }

    /// <summary>
    /// One refresh of what the modern tray's window shows, made by <see cref="TrayStatusSnapshotFactory"/>.
    /// </summary>
    internal sealed class TrayStatusSnapshot
    {
        public bool VpnActive { get; set; }
        public string VpnStatusText { get; set; } = "Unknown";
        public VpnStatusSeverity VpnSeverity { get; set; }
        public bool VpnTransitioning { get; set; }
        public bool ShowVpnConnect { get; set; }
        public bool ShowVpnDisconnect { get; set; }
        public string VpnRegionLabel { get; set; } = string.Empty;
        /// <summary>
        /// Null unless set; both factory methods set it from the caller's protocol text.
        /// </summary>
        public string? VpnProtocol { get; set; }
        public bool AllowVpnProtocolOverride { get; set; }
        public string? ServerName { get; set; }
        public string? ServerCountry { get; set; }
        public string? ServerIp { get; set; }
        public double? ServerLatitude { get; set; }
        public double? ServerLongitude { get; set; }
        /// <summary>
        /// A location needs both coordinates; having only one counts as having none.
        /// </summary>
        public bool HasServerLocation => ServerLatitude.HasValue && ServerLongitude.HasValue;
        public long? VpnBytesSent { get; set; }
        public long? VpnBytesReceived { get; set; }
        /// <summary>
        /// Traffic counts as present when either counter is known, even if the other is still null.
        /// </summary>
        public bool HasVpnTraffic => VpnBytesSent.HasValue || VpnBytesReceived.HasValue;

        public bool AgentActive { get; set; }
        public string AgentStatusText { get; set; } = "Unknown";
        public string AgentVersion { get; set; } = "Unknown";
        public string AgentHostname { get; set; } = "Unknown";
        public string AgentLastSync { get; set; } = "Unknown";
        public string AgentConnectionMode { get; set; } = "Unknown";
        public string AgentFilteringMode { get; set; } = "Unknown";
    }
}

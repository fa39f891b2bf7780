/*
 * Builds a TrayStatusSnapshot from a filtering-service status reply or, when the service cannot be
 * reached, from the caller's flags alone. The VPN-active and agent-active flags, the protocol text
 * and the override flag come straight from the caller. Everything else in FromStatus is derived
 * from the status and the optional service manager status. Unreachable leaves the server, traffic
 * and VPN fields at the snapshot's defaults.
 */
using DraraRel.Configuration.Enums;
using DraraRel.Ipc;
using DraraRel.WindowsAgent.TrayIcon.Properties;
using DraraRel.WindowsAgent.TrayIcon.TrayIcons;

namespace DraraRel.WindowsAgent.TrayIcon.Services
{
    /// <summary>
    /// Makes the modern tray's snapshots by the classic menu's rules (TrayContextMenuController.UpdateStatus and
    /// UpdateError).
    /// </summary>
    internal static class TrayStatusSnapshotFactory
    {
        /// <summary>
        /// Example for the VPN fields: Connected gives severity Good and offers only Disconnect.
        /// Failed, Error or Restarting give Neutral and offer Connect. Reconnecting gives Neutral
        /// and neither button. Disconnected, Faulted and ResolveFailed give Bad and offer Connect.
        /// Both buttons also need vpnActive and an actively managed mode, and they are never shown
        /// together.
        /// </summary>
        public static TrayStatusSnapshot FromStatus(IFilteringServiceStatus status, IServiceManagerStatus? serviceManagerStatus,
            bool vpnActive, bool agentServiceActive, string vpnTransportProtocol, bool vpnTransportProtocolOverridden)
        {
            var connected = status.VpnConnectionStatus == VpnConnectionState.Connected;
            // A null status is neither connected nor transitioning, so it reads Unknown, is
            // Neutral, and offers Connect when the other conditions hold.
            var transitioning = status.VpnConnectionStatus is VpnConnectionState.Connecting or VpnConnectionState.Reconnecting
                or VpnConnectionState.Disconnecting;
            // ManagedByRmm and Hidden are not active managed states
            var activelyManaged = status.VpnStateMode is not VpnSettingsStateMode.ManagedByRmm and not VpnSettingsStateMode.Hidden;

            // Last sync uses the current culture's "g" short date and time. It reads Unknown when
            // there is no service manager status or no recorded sync.
            return new TrayStatusSnapshot
            {
                VpnActive = vpnActive,
                VpnStatusText = status.VpnConnectionStatus?.ToString() ?? "Unknown",
                VpnSeverity = status.VpnConnectionStatus switch
                {
                    VpnConnectionState.Connected => VpnStatusSeverity.Good,
                    VpnConnectionState.Disconnected or VpnConnectionState.Faulted or VpnConnectionState.ResolveFailed => VpnStatusSeverity.Bad,
                    _ => VpnStatusSeverity.Neutral,
                },
                VpnTransitioning = transitioning,
                ShowVpnConnect = vpnActive && activelyManaged && !connected && !transitioning,
                ShowVpnDisconnect = vpnActive && activelyManaged && connected,
                // VPN Region - currently always "Best Available" by design
                VpnRegionLabel = "Best Available",
                VpnProtocol = vpnTransportProtocol,
                AllowVpnProtocolOverride = vpnTransportProtocolOverridden,
                ServerName = status.VpnServerName,
                ServerCountry = status.VpnServerCountry,
                ServerIp = status.VpnServerIpAddress,
                ServerLatitude = status.VpnServerLatitude,
                ServerLongitude = status.VpnServerLongitude,
                VpnBytesSent = status.VpnBytesSent,
                VpnBytesReceived = status.VpnBytesReceived,
                AgentActive = agentServiceActive,
                AgentStatusText = TrayMenuHelper.GetAgentStatusText(status.OperationalState),
                AgentVersion = status.Version ?? "Unknown",
                AgentHostname = status.Hostname ?? "Unknown",
                AgentLastSync = serviceManagerStatus?.LastStatusUpdate?.ToString("g") ?? "Unknown",
                AgentConnectionMode = status.OperationalState.ToConnectionModeDisplay(),
                AgentFilteringMode = status.OperationalState.ToFilteringModeDisplay(),
            };
        }

        /// <summary>
        /// The snapshot when the filtering service cannot be reached.
        /// </summary>
        public static TrayStatusSnapshot Unreachable(bool vpnActive, bool agentServiceActive, string vpnTransportProtocol,
            bool vpnTransportProtocolOverridden) => new()
        {
            VpnActive = vpnActive,
            VpnProtocol = vpnTransportProtocol,
            AllowVpnProtocolOverride = vpnTransportProtocolOverridden,
            AgentActive = agentServiceActive,
            AgentStatusText = Resources.AgentNotRunning,
        };
    }
}

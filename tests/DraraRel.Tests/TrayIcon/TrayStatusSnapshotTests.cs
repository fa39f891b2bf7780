/*
 * Tests how TrayStatusSnapshotFactory turns a filtering-service status and a service-manager
 * status into the tray's display snapshot, how it builds the snapshot when the service is
 * unreachable, and how byte counts are formatted. A shared helper builds one fixed status and
 * varies only the VPN connection state and settings mode. Each test then checks the derived text,
 * severity and menu-button flags.
 */
using System.Globalization;
using DraraRel.Configuration.Enums;
using DraraRel.Ipc;
using DraraRel.Ipc.Internal.Messages;
using DraraRel.WindowsAgent.TrayIcon.Services;
using Xunit;

namespace DraraRel.Tests.TrayIcon;

public class TrayStatusSnapshotTests
{
    /// <summary>
    /// All status fields other than state and mode are fixed here, so tests can assert exact
    /// server, version and sync values; the trailing WireGuard protocol and true override flag are
    /// what the connected test reads back as VpnProtocol and AllowVpnProtocolOverride.
    /// </summary>
    private static TrayStatusSnapshot Snapshot(VpnConnectionState? state, VpnSettingsStateMode mode = VpnSettingsStateMode.AlwaysOn) =>
        TrayStatusSnapshotFactory.FromStatus(
            new FilteringServiceStatus
            {
                VpnConnectionStatus = state,
                VpnStateMode = mode,
                OperationalState = FilteringServiceOperationalState.FilteringWithTransparentPoint,
                Version = "4.2.0",
                VpnServerName = "Frankfurt 3",
                VpnServerIpAddress = "192.0.2.7",
                VpnServerLatitude = 50.11,
                VpnServerLongitude = 8.68,
                VpnBytesSent = 2048,
            },
            new ServiceManagerStatus { LastStatusUpdate = new DateTime(2026, 12, 1, 10, 30, 0) },
            vpnActive: true, agentServiceActive: true, "WireGuard", vpnTransportProtocolOverridden: true);

    [Fact]
    public void A_connected_status_reads_good_offers_disconnect_and_carries_the_server_and_agent_rows()
    {
        var snapshot = Snapshot(VpnConnectionState.Connected);

        Assert.Equal("Connected", snapshot.VpnStatusText);
        Assert.Equal(VpnStatusSeverity.Good, snapshot.VpnSeverity);
        Assert.False(snapshot.ShowVpnConnect);
        Assert.True(snapshot.ShowVpnDisconnect);
        Assert.Equal("Best Available", snapshot.VpnRegionLabel);
        Assert.True(snapshot.HasServerLocation);
        Assert.Equal("192.0.2.7", snapshot.ServerIp);
        Assert.True(snapshot.HasVpnTraffic);
        Assert.Equal("Online (transparent)", snapshot.AgentStatusText);
        Assert.Equal("4.2.0", snapshot.AgentVersion);
        // The helper's status sets no hostname, and the snapshot is expected to fall back to
        // "Unknown".
        Assert.Equal("Unknown", snapshot.AgentHostname);
        // The expected value is built with the same "g" format under the current culture, so the
        // assertion does not depend on which culture runs the test.
        Assert.Equal(new DateTime(2026, 12, 1, 10, 30, 0).ToString("g"), snapshot.AgentLastSync);
        Assert.Equal("Transparent point", snapshot.AgentConnectionMode);
        Assert.Equal("WireGuard", snapshot.VpnProtocol);
        Assert.True(snapshot.AllowVpnProtocolOverride);
    }

    [Fact]
    public void Disconnected_transitioning_and_unmanaged_states_set_the_buttons_by_the_menu_rules()
    {
        var disconnected = Snapshot(VpnConnectionState.Disconnected);
        Assert.Equal(VpnStatusSeverity.Bad, disconnected.VpnSeverity);
        Assert.True(disconnected.ShowVpnConnect);
        Assert.False(disconnected.ShowVpnDisconnect);

        // Disconnecting counts as a transition, giving neutral severity and hiding both connect
        // and disconnect.
        var connecting = Snapshot(VpnConnectionState.Disconnecting);
        Assert.True(connecting.VpnTransitioning);
        Assert.Equal(VpnStatusSeverity.Neutral, connecting.VpnSeverity);
        Assert.False(connecting.ShowVpnConnect);
        Assert.False(connecting.ShowVpnDisconnect);

        // In ManagedByRmm mode both buttons stay hidden even though the state is Connected.
        var managedByRmm = Snapshot(VpnConnectionState.Connected, VpnSettingsStateMode.ManagedByRmm);
        Assert.False(managedByRmm.ShowVpnConnect);
        Assert.False(managedByRmm.ShowVpnDisconnect);

        Assert.Equal("Unknown", Snapshot(null).VpnStatusText);
    }

    [Fact]
    public void An_unreachable_service_reads_unknown_with_the_agent_not_running()
    {
        // Positional arguments follow the helper's order: vpnActive, agentServiceActive, protocol,
        // then the override flag.
        var snapshot = TrayStatusSnapshotFactory.Unreachable(true, true, "IKEv2", false);

        Assert.Equal("Unknown", snapshot.VpnStatusText);
        Assert.Equal(VpnStatusSeverity.Neutral, snapshot.VpnSeverity);
        Assert.False(snapshot.ShowVpnConnect || snapshot.ShowVpnDisconnect || snapshot.HasServerLocation || snapshot.HasVpnTraffic);
        Assert.Equal("Agent Not Running", snapshot.AgentStatusText);
        Assert.Equal("Unknown", snapshot.AgentVersion);
        Assert.Equal("IKEv2", snapshot.VpnProtocol);
    }

    [Fact]
    public void FormatBytes_picks_the_largest_unit_that_keeps_the_value_at_least_one()
    {
        // Pinning the invariant culture makes the decimal separator a dot, so "1.5 KB" matches.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        // 1023 stays below 1024, so it is shown as whole bytes with no decimal, while 1536 / 1024
        // = 1.5 gives "1.5 KB".
        Assert.Equal("1023 B", TrayStatusFormatting.FormatBytes(1023));
        Assert.Equal("1.5 KB", TrayStatusFormatting.FormatBytes(1536));
        Assert.Equal("5.0 MB", TrayStatusFormatting.FormatBytes(5L * 1024 * 1024));
        // 2 × 1024⁴ bytes reaches terabytes and shows as 2.0, which confirms that the unit scale
        // goes past gigabytes.
        Assert.Equal("2.0 TB", TrayStatusFormatting.FormatBytes(2L * 1024 * 1024 * 1024 * 1024));
    }
}

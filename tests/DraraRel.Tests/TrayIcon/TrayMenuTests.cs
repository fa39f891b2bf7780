/*
 * Drives the tray's context menu controller, resolved from the AgentServicesFixture tray host, on
 * plain ContextMenuStrip instances. Build decides which sections exist from the VPN, DNS and
 * manual-exit flags. UpdateStatus and UpdateError fill in texts, colours and button visibility,
 * either from status objects or from their absence. Clicks go through to the live agent and to the
 * tray's writable options, so they are followed by polling. Tests that connect or change settings
 * undo it, because the agent and the settings file are shared by the class.
 */
using System.Drawing;
using System.Windows.Forms;
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Options;
using DraraRel.Ipc;
using DraraRel.Tests.Configuration;
using DraraRel.Tests.Ipc;
using DraraRel.WindowsAgent.TrayIcon.Forms;
using DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;
using DraraRel.WindowsAgent.TrayIcon.TrayIcons;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Xunit;

namespace DraraRel.Tests.TrayIcon;

public class TrayMenuTests : IClassFixture<AgentServicesFixture>
{
    private readonly AgentServicesFixture _fixture;

    public TrayMenuTests(AgentServicesFixture fixture)
    {
        _fixture = fixture;
        // The click handlers' awaits resume on the test's context: no WinForms message loop runs here.
        WindowsFormsSynchronizationContext.AutoInstall = false;
    }

    /// <summary>
    /// Resolves the controller from the tray host and builds it into the given strip, with DNS
    /// Agent as the agent section's label. Callers dispose the controller.
    /// </summary>
    private ITrayContextMenuController BuildMenu(ContextMenuStrip strip, bool vpnActive, bool dnsEnabled, bool manualExitEnabled)
    {
        var controller = _fixture.Tray.Services.GetRequiredService<ITrayContextMenuController>();
        controller.Build(strip, vpnActive, dnsEnabled, manualExitEnabled, "DNS Agent");
        return controller;
    }

    /// <summary>
    /// Searches top-level items first, then one level of submenu items, and returns the first item
    /// whose text starts with the prefix. A prefix shared by two items therefore resolves to
    /// whichever comes first in that order. Throws if no item matches.
    /// </summary>
    private static ToolStripItem Item(ToolStrip strip, string textStart) =>
        strip.Items.Cast<ToolStripItem>().Concat(strip.Items.OfType<ToolStripMenuItem>().SelectMany(x => x.DropDownItems.Cast<ToolStripItem>()))
            .First(x => x.Text.StartsWith(textStart));

    private Task<IFilteringServiceStatus> StatusAsync() => _fixture.Clients.CreateFilteringServiceIpcClientAsync().Result.GetStatusAsync();

    [Fact]
    public void Build_shows_the_vpn_and_agent_sections_by_their_state_and_exit_only_when_enabled()
    {
        using var vpnOnlyStrip = new ContextMenuStrip();
        using var vpnOnly = BuildMenu(vpnOnlyStrip, vpnActive: true, dnsEnabled: false, manualExitEnabled: false);
        Assert.True(Item(vpnOnlyStrip, "VPN").Available);
        Assert.False(Item(vpnOnlyStrip, "DNS Agent").Available);
        Assert.False(Item(vpnOnlyStrip, "View Local Domains").Available);
        // Exit is checked by its absence from the top-level items, not by being hidden.
        Assert.DoesNotContain(vpnOnlyStrip.Items.Cast<ToolStripItem>(), x => x.Text == "Exit");

        using var agentOnlyStrip = new ContextMenuStrip();
        using var agentOnly = BuildMenu(agentOnlyStrip, vpnActive: false, dnsEnabled: true, manualExitEnabled: true);
        Assert.False(Item(agentOnlyStrip, "VPN").Available);
        Assert.True(Item(agentOnlyStrip, "DNS Agent").Available);
        Assert.True(Item(agentOnlyStrip, "Run Diagnostics").Available);
        Assert.True(Item(agentOnlyStrip, "Exit").Available);
    }

    [Fact]
    public async Task UpdateStatus_fills_the_menu_from_live_status_and_Connect_marks_the_gate()
    {
        using var strip = new ContextMenuStrip();
        using var menu = BuildMenu(strip, true, true, true);
        var serviceManagerStatus = await _fixture.Clients.CreateServiceManagerIpcClientAsync().Result.GetStatusAsync();

        // The status comes from the live agent, so the expected Disconnected text assumes no test
        // left the VPN connected.
        menu.UpdateStatus(await StatusAsync(), serviceManagerStatus, true, true);

        Assert.Equal("Status: Disconnected", Item(strip, "Status:").Text);
        Assert.Equal(Color.Red, Item(strip, "Status:").ForeColor);
        Assert.Equal("Region: Best Available", Item(strip, "Region:").Text);
        Assert.Equal("Status: Online (encrypted loopback)", Item(strip, "Agent Details") is ToolStripMenuItem details ? details.DropDownItems[0].Text : null);
        Assert.Equal($"Hostname: {Environment.MachineName}", Item(strip, "Hostname:").Text);
        // The expected text uses the current culture's g format.
        Assert.Equal($"Last Sync: {new DateTime(2026, 12, 1, 10, 30, 0):g}", Item(strip, "Last Sync:").Text);
        Assert.Equal("Connection Mode: Encrypted loopback", Item(strip, "Connection Mode:").Text);
        Assert.Equal("Filtering Mode: Filtering", Item(strip, "Filtering Mode:").Text);
        Assert.True(Item(strip, "Connect").Available);
        Assert.False(Item(strip, "Disconnect").Available);

        Item(strip, "Connect").PerformClick();
        AgentEnvironment.WaitFor(() => StatusAsync().Result.VpnConnectionStatus, x => x == VpnConnectionState.Connected);
        // Clicking Connect marks the prompt gate, so consuming the mark right after the connection
        // completes returns true.
        Assert.True(_fixture.Tray.Services.GetRequiredService<IManualConnectPromptGate>().ConsumeManualConnect());
        menu.UpdateStatus(await StatusAsync(), serviceManagerStatus, true, true);
        Assert.Equal(Color.Green, Item(strip, "Status:").ForeColor);
        Assert.False(Item(strip, "Connect").Available);
        Assert.True(Item(strip, "Disconnect").Available);

        // Disconnecting puts back the state that this test expects at its start.
        Item(strip, "Disconnect").PerformClick();
        Assert.Equal(VpnConnectionState.Disconnected,
            AgentEnvironment.WaitFor(() => StatusAsync().Result.VpnConnectionStatus, x => x == VpnConnectionState.Disconnected));
    }

    [Fact]
    public void UpdateError_shows_unknown_and_agent_not_running()
    {
        using var strip = new ContextMenuStrip();
        using var menu = BuildMenu(strip, true, true, true);

        // With no status objects at all, every status text falls back to an unknown value and
        // neither Connect nor Disconnect is offered.
        menu.UpdateError(true, true);

        Assert.Equal("Status: Unknown", Item(strip, "Status:").Text);
        Assert.Equal("Status: Agent Not Running", ((ToolStripMenuItem)Item(strip, "Agent Details")).DropDownItems[0].Text);
        Assert.Equal("Version: Unknown", Item(strip, "Version:").Text);
        Assert.False(Item(strip, "Connect").Available);
        Assert.False(Item(strip, "Disconnect").Available);
    }

    [Fact]
    public void The_protocol_submenu_follows_the_effective_protocol_and_the_override_setting()
    {
        using var strip = new ContextMenuStrip();
        using var menu = BuildMenu(strip, true, true, true);
        var vpnOptions = _fixture.Tray.Services.GetRequiredService<IOptionsMonitor<SellalixVpnOptions>>();
        Assert.True(Item(strip, "Protocol:").Available);
        // WireGuard being checked matches TransportProtocol in the fixture settings.
        Assert.True(((ToolStripMenuItem)Item(strip, "WireGuard")).Checked);

        Item(strip, "IKEv2").PerformClick();
        AgentEnvironment.WaitFor(() => vpnOptions.CurrentValue.UserTransportProtocolOverride, x => x == TransportProtocol.IKEv2);
        // UpdateError is used here only to refresh the menu from the current options, without
        // needing a live status.
        menu.UpdateError(true, true);
        Assert.True(((ToolStripMenuItem)Item(strip, "IKEv2")).Checked);
        Assert.False(((ToolStripMenuItem)Item(strip, "WireGuard")).Checked);

        Item(strip, "WireGuard").PerformClick();
        AgentEnvironment.WaitFor(() => vpnOptions.CurrentValue.UserTransportProtocolOverride, x => x == TransportProtocol.WireGuard);
        // Turns AllowUserTransportOverride off by text replacement in the writable settings file.
        // The replace changes the file only when that exact spacing is present.
        _fixture.Environment.WriteSettings(File.ReadAllText(_fixture.Environment.WritableSettingsFile)
            .Replace("\"AllowUserTransportOverride\": true", "\"AllowUserTransportOverride\": false"));
        AgentEnvironment.WaitFor(() => vpnOptions.CurrentValue.AllowUserTransportOverride, x => !x);
        menu.UpdateError(true, true);
        Assert.False(Item(strip, "Protocol:").Available);
        // Restores the fixture settings so the override is allowed again for other tests.
        _fixture.Environment.WriteSettings(AgentServicesFixture.Settings);
    }

    [Fact]
    public async Task View_local_domains_lists_the_merged_domains_and_Run_Diagnostics_shows_the_form()
    {
        var domains = await _fixture.Clients.CreateFilteringServiceIpcClientAsync().Result.GetLocalDomainInformationAsync();

        // FlattenDomains is expected to merge the categories and to keep .local only once.
        var merged = TrayMenuHelper.FlattenDomains(domains.CategorizedLocalDomainsOrSuffixes);

        Assert.Contains("corp.test", merged);
        Assert.Contains("global.test", merged);
        Assert.Single(merged, ".local");

        using var strip = new ContextMenuStrip();
        using var menu = BuildMenu(strip, true, true, true);
        Item(strip, "Run Diagnostics").PerformClick();
        // The form is read by reflection from the controller's private _diagnosticsForm field.
        // This ties the test to that field name and to the concrete TrayContextMenuController
        // type.
        var form = (Form)typeof(TrayContextMenuController).GetField("_diagnosticsForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.GetValue(menu)!;
        Assert.True(form.Visible);
    }
}

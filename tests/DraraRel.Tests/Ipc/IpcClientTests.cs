/*
 * Runs the IPC clients against the agent process started by AgentServicesFixture, which is shared
 * by every test in this class. Each test therefore either reads values seeded in
 * AgentServicesFixture.Settings or leaves the agent as it found it. The filtering client covers
 * status, VPN connect and disconnect, local domains and location reporting. The service-manager
 * client covers the last sync time and setting the transport protocol, whose effect is checked
 * through the tray host's options.
 */
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Options;
using DraraRel.Ipc;
using DraraRel.Tests.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Xunit;

namespace DraraRel.Tests.Ipc;

public class IpcClientTests : IClassFixture<AgentServicesFixture>
{
    private readonly AgentServicesFixture _fixture;

    public IpcClientTests(AgentServicesFixture fixture)
    {
        _fixture = fixture;
    }

    private Task<IFilteringServiceStatus> FilteringStatusAsync() =>
        _fixture.Clients.CreateFilteringServiceIpcClientAsync().Result.GetStatusAsync();

    [Fact]
    public async Task Filtering_service_status_reports_the_vpn_settings_and_the_service_state()
    {
        var status = await FilteringStatusAsync();

        Assert.True(status.VpnEnabled);
        Assert.Equal(VpnSettingsStateMode.AlwaysOn, status.VpnStateMode);
        Assert.Equal(FilteringServiceOperationalState.FilteringWithEncryptedLoopback, status.OperationalState);
        Assert.Equal(Environment.MachineName, status.Hostname);
        Assert.False(string.IsNullOrEmpty(status.Version));
        Assert.Equal("Testland", status.VpnServerCountry);
        Assert.Equal(52.52, status.VpnServerLatitude);
    }

    [Fact]
    public async Task Connect_then_disconnect_is_seen_in_the_next_status()
    {
        var client = await _fixture.Clients.CreateFilteringServiceIpcClientAsync();

        Assert.True(await client.RequestVpnConnectAsync(cancellationToken: CancellationToken.None));
        // Right after the request the state may still be Connecting, so both states are accepted
        // before polling until Connected.
        Assert.Contains((await client.GetStatusAsync()).VpnConnectionStatus, new VpnConnectionState?[] { VpnConnectionState.Connecting, VpnConnectionState.Connected });
        Assert.Equal(VpnConnectionState.Connected, AgentEnvironment.WaitFor(() => client.GetStatusAsync().Result.VpnConnectionStatus, x => x == VpnConnectionState.Connected));

        Assert.True(await client.RequestVpnDisconnectAsync());
        // Disconnect is expected to take effect at once, with no polling.
        Assert.Equal(VpnConnectionState.Disconnected, (await client.GetStatusAsync()).VpnConnectionStatus);
    }

    [Fact]
    public async Task Local_domains_come_by_category()
    {
        var client = await _fixture.Clients.CreateFilteringServiceIpcClientAsync();

        var domains = (await client.GetLocalDomainInformationAsync()).CategorizedLocalDomainsOrSuffixes;

        Assert.Contains("corp.test", domains["IPv4"]);
        // The IPv6 category and .local come from the agent itself. Only corp.test and global.test
        // are in the settings.
        Assert.Contains(".local", domains["IPv6"]);
        Assert.Equal(["global.test"], domains["Global"]);
    }

    [Fact]
    public async Task A_device_location_reaches_the_service()
    {
        var client = await _fixture.Clients.CreateFilteringServiceIpcClientAsync();
        // LocationRefreshRequested starts true from the fixture settings, and this is the only
        // test in the class that sends a location.
        Assert.True((await client.GetStatusAsync()).LocationRefreshRequested);

        Assert.True(await client.SendDeviceLocationAsync(48.85, 2.35));

        Assert.False((await client.GetStatusAsync()).LocationRefreshRequested);
    }

    [Fact]
    public async Task Service_manager_status_reports_the_last_sync()
    {
        var client = await _fixture.Clients.CreateServiceManagerIpcClientAsync();

        // Matches LastStatusUpdate in the fixture settings.
        Assert.Equal(new DateTime(2026, 12, 1, 10, 30, 0), (await client.GetStatusAsync()).LastStatusUpdate);
    }

    [Fact]
    public async Task Set_transport_protocol_stores_the_override_the_tray_reads()
    {
        var client = await _fixture.Clients.CreateServiceManagerIpcClientAsync();
        var vpnOptions = _fixture.Tray.Services.GetRequiredService<IOptionsMonitor<SellalixVpnOptions>>();

        Assert.True(await client.SetTransportProtocolAsync(TransportProtocol.IKEv2));

        // The override is set through the service manager but read from the tray's options, which
        // update after a delay, so the value is polled.
        Assert.Equal(TransportProtocol.IKEv2,
            AgentEnvironment.WaitFor(() => vpnOptions.CurrentValue.UserTransportProtocolOverride, x => x == TransportProtocol.IKEv2));
    }
}

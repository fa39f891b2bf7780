/*
 * Checks device location reporting through the tray host against the agent from
 * AgentServicesFixture. It also checks ManualConnectPromptGate timing with an injected clock. The
 * location test reads the agent's LocationRefreshRequested flag over IPC and reads the agent's log
 * files from the environment's log directory.
 */
using DraraRel.Ipc;
using DraraRel.Tests.Configuration;
using DraraRel.Tests.Ipc;
using DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace DraraRel.Tests.TrayIcon;

public class DeviceLocationTests : IClassFixture<AgentServicesFixture>
{
    private readonly AgentServicesFixture _fixture;

    public DeviceLocationTests(AgentServicesFixture fixture)
    {
        _fixture = fixture;
    }

    private bool LocationRequested() =>
        _fixture.Clients.CreateFilteringServiceIpcClientAsync().Result.GetStatusAsync().Result.LocationRefreshRequested;

    private string AgentServicesLog() => string.Concat(
        Directory.GetFiles(_fixture.Environment.LogDirectory, "AgentServices*.log").Select(File.ReadAllText));

    [Fact]
    public async Task The_rounded_position_reaches_the_service_only_when_one_can_be_had()
    {
        var reporter = _fixture.Tray.Services.GetRequiredService<IDeviceLocationReporter>();

        // With STUB_DEVICE_LOCATION unset no position is available, so nothing is sent and the
        // seeded flag stays true.
        Environment.SetEnvironmentVariable("STUB_DEVICE_LOCATION", null);
        await reporter.ReportAsync();
        Assert.True(LocationRequested());

        Environment.SetEnvironmentVariable("STUB_DEVICE_LOCATION", "48.856613,2.352222");
        try
        {
            await reporter.ReportAsync(CancellationToken.None);
        }
        finally
        {
            // Cleared in finally so the variable never leaks into later tests running in this
            // process.
            Environment.SetEnvironmentVariable("STUB_DEVICE_LOCATION", null);
        }

        Assert.False(LocationRequested());
        var log = AgentEnvironment.WaitFor(AgentServicesLog, x => x.Contains("Device location received"));
        // The coordinates 48.856613 and 2.352222 arrive rounded to two decimals, 48.86 and 2.35.
        // The log is polled until the line appears before it is searched.
        Assert.Single(log.Split('\n'), line => line.Contains("Device location received: 48.86, 2.35"));
    }

    [Fact]
    public void The_prompt_gate_allows_once_and_not_after_thirty_seconds()
    {
        var now = new DateTime(2026, 12, 11, 12, 0, 0, DateTimeKind.Utc);
        var gate = new ManualConnectPromptGate(() => now);
        Assert.False(gate.ConsumeManualConnect());

        gate.MarkManualConnect();
        // A consume exactly 30 seconds later still succeeds, and a successful consume clears the
        // mark. At 31 seconds the mark has expired.
        now = now.AddSeconds(30);
        Assert.True(gate.ConsumeManualConnect());
        Assert.False(gate.ConsumeManualConnect());

        gate.MarkManualConnect();
        now = now.AddSeconds(31);
        Assert.False(gate.ConsumeManualConnect());
    }
}

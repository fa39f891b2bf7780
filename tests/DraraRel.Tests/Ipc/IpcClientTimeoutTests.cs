/*
 * Points the filtering client at a pipe nobody serves, with a one-second response timeout. The
 * host is built from ApplicationBootstrapper plus only the tray's IPC client. The test checks that
 * a status request fails rather than hangs.
 */
using System.Diagnostics;
using DraraRel.Configuration;
using DraraRel.Ipc;
using DraraRel.Tests.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace DraraRel.Tests.Ipc;

public class IpcClientTimeoutTests
{
    [Fact]
    public async Task With_no_service_listening_a_request_fails_within_the_response_timeout()
    {
        using var environment = new AgentEnvironment();
        environment.WriteSettings("""{ "IPC": { "FilteringService": { "NamedPipeName": "DraraRel.Tests.Nobody", "ResponseTimeout": "00:00:01" } } }""");
        using var host = AgentEnvironment.Build(() =>
        {
            var builder = ApplicationBootstrapper.CreateApplicationBuilder([], "Tests", "Tests", includeConsoleLogging: false);
            builder.Services.AddTrayIconClient();
            return builder;
        });
        var client = await host.Services.GetRequiredService<IIpcClientFactory>().CreateFilteringServiceIpcClientAsync();

        var stopwatch = Stopwatch.StartNew();
        await Assert.ThrowsAnyAsync<Exception>(() => client.GetStatusAsync());

        // Three seconds leaves room above the one-second timeout for client creation and
        // scheduling.
        Assert.InRange(stopwatch.Elapsed, TimeSpan.Zero, TimeSpan.FromSeconds(3));
    }
}

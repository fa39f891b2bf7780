/*
 * Test fixture that writes one shared configuration and launches the AgentServices executable
 * under mono as a child process. It also builds the tray host, whose IIpcClientFactory reaches
 * that process over the named pipes set in the configuration. The constructor returns only once
 * both the service-manager client and the filtering client get a status reply, and it restarts the
 * child if it exits or never answers. Tests use Environment, Tray and Clients. Dispose stops the
 * child before it disposes the host and the environment.
 */
using System.Diagnostics;
using DraraRel.Ipc;
using DraraRel.Tests.Configuration;
using DraraRel.WindowsAgent.TrayIcon;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace DraraRel.Tests.Ipc;

/// <summary>
/// Starts the stand-in agent services (stubs/AgentServices) as the README says, and the tray's host as its start
/// builds it; both read the same configuration.
/// </summary>
public sealed class AgentServicesFixture : IDisposable
{
    /// <summary>
    /// Public so that tests which rewrite the settings file can put it back. The AgentServices
    /// section seeds the values that the status tests expect the agent to report.
    /// </summary>
    public const string Settings = """
        {
          "IPC": {
            "FilteringService": { "NamedPipeName": "DraraRel.Tests.FilteringService", "ResponseTimeout": "00:00:05" },
            "ServiceManager": { "NamedPipeName": "DraraRel.Tests.ServiceManager", "ResponseTimeout": "00:00:05" }
          },
          "TrayIcon": { "Enabled": true, "ManualExitEnabled": true, "StatusUpdateInterval": "00:00:01" },
          "Vpn": { "IsEnabled": true, "VpnSettingsStateMode": "AlwaysOn", "AllowUserTransportOverride": true, "TransportProtocol": "WireGuard" },
          "LocalDomains": { "LocalDomainsIPv4": [ "corp.test" ], "GlobalLocalDomains": [ "global.test" ] },
          "AgentServices": {
            "OperationalState": "FilteringWithEncryptedLoopback",
            "LocationRefreshRequested": true,
            "VpnServerName": "Test Server",
            "VpnServerCountry": "Testland",
            "VpnServerIpAddress": "192.0.2.10",
            "VpnServerLatitude": 52.52,
            "VpnServerLongitude": 13.4,
            "LastStatusUpdate": "2026-12-01T10:30:00"
          }
        }
        """;

    private Process _agentServices;

    public AgentServicesFixture()
    {
        Environment = new AgentEnvironment();
        Environment.WriteSettings(Settings);
        _agentServices = StartAgentServices();

        Tray = AgentEnvironment.Build(() => Program.CreateApplicationBuilder([]));
        Clients = Tray.Services.GetRequiredService<IIpcClientFactory>();
        // Allows up to three starts. A false result from WaitFor means the child exited or is not
        // serving. On attempts one and two that result restarts the child, and on the third it
        // throws.
        for (var attempt = 1; !AgentEnvironment.WaitFor(Serving, serving => serving || _agentServices.HasExited); attempt++)
        {
            // Mono's registry can fail the stand-in's first configuration load (see AgentEnvironment.Build).
            if (attempt == 3) throw new InvalidOperationException("The stand-in agent services did not start.");
            if (!_agentServices.HasExited) _agentServices.Kill();
            _agentServices = StartAgentServices();
        }
    }

    private static Process StartAgentServices()
    {
        var process = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppContext.BaseDirectory, "AgentServices.exe"))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        })!;
        // Standard output is redirected and drained with an empty handler, so the child never
        // blocks on a full output pipe.
        process.OutputDataReceived += (_, _) => { };
        process.BeginOutputReadLine();
        return process;
    }

    public AgentEnvironment Environment { get; }
    public IHost Tray { get; }
    public IIpcClientFactory Clients { get; }

    /// <summary>
    /// Any exception from either status call, such as no pipe server being there yet, counts as not
    /// serving.
    /// </summary>
    private bool Serving()
    {
        try
        {
            Clients.CreateServiceManagerIpcClientAsync().Result.GetStatusAsync().Wait();
            Clients.CreateFilteringServiceIpcClientAsync().Result.GetStatusAsync().Wait();
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public void Dispose()
    {
        if (!_agentServices.HasExited) _agentServices.Kill();
        _agentServices.WaitForExit();
        Tray.Dispose();
        Environment.Dispose();
    }
}

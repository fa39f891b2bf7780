using System.Diagnostics;
using DraraRel.Configuration;
using DraraRel.Ipc;
using DraraRel.Tests.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace DraraRel.Tests.Ipc;

/// <summary>
/// Starts the stand-in agent services (stubs/AgentServices) as the README says, and a host joined as the tray
/// joins its IPC clients; both read the same configuration.
/// </summary>
public sealed class AgentServicesFixture : IDisposable
{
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

    private readonly Process _agentServices;

    public AgentServicesFixture()
    {
        Environment = new AgentEnvironment();
        Environment.WriteSettings(Settings);
        _agentServices = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppContext.BaseDirectory, "AgentServices.exe"))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        })!;
        _agentServices.OutputDataReceived += (_, _) => { };
        _agentServices.BeginOutputReadLine();

        Tray = AgentEnvironment.Build(() =>
        {
            var builder = ApplicationBootstrapper.CreateApplicationBuilder([], "Tests", "Tests", includeConsoleLogging: false);
            builder.Services.AddTrayIconClient();
            builder.Services.AddServiceManagerClient();
            return builder;
        });
        Clients = Tray.Services.GetRequiredService<IIpcClientFactory>();
        AgentEnvironment.WaitFor(() => Serving(), serving => serving);
    }

    public AgentEnvironment Environment { get; }
    public IHost Tray { get; }
    public IIpcClientFactory Clients { get; }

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
        _agentServices.Kill();
        _agentServices.WaitForExit();
        Tray.Dispose();
        Environment.Dispose();
    }
}

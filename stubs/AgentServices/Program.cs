// Stand-in for the agent's filtering service and service manager, two Windows services that are not in this repo.
// It serves both services' named pipes with the agent's IPC protocol (DraraRel.Ipc) and does the work of each
// request on its own state; what it cannot compute comes from its "AgentServices" configuration section.
using DraraRel.Configuration;
using DraraRel.Ipc.Internal.Factories;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace DraraRel.AgentServices;

internal static class Program
{
    public static void Main(string[] args)
    {
        var builder = ApplicationBootstrapper.CreateApplicationBuilder(args, "AgentServices", "AgentServices");

        // The same named IPC options the tray's clients read: each service's pipe name.
        builder.Services.AddTrayIconClient();
        builder.Services.AddServiceManagerClient();
        builder.Services.Configure<AgentServicesOptions>(builder.Configuration.GetSection(AgentServicesOptions.ConfigurationKey));
        builder.Services.AddSingleton<AgentState>();
        builder.Services.AddSingleton<IHostedService>(sp => new PipeServer(IpcClientFactory.FilteringService,
            sp.GetRequiredService<AgentState>().HandleFilteringServiceRequest, sp));
        builder.Services.AddSingleton<IHostedService>(sp => new PipeServer(IpcClientFactory.ServiceManager,
            sp.GetRequiredService<AgentState>().HandleServiceManagerRequest, sp));

        builder.Build().Run();
    }
}

/// <summary>
/// What the stand-in cannot compute: the filtering service's operational state, whether it wants the device's
/// location, the VPN server it would connect to, and the service manager's last sync.
/// </summary>
internal class AgentServicesOptions
{
    public const string ConfigurationKey = "AgentServices";

    public DraraRel.Ipc.FilteringServiceOperationalState OperationalState { get; set; }
    public bool LocationRefreshRequested { get; set; }
    public string? VpnServerName { get; set; }
    public string? VpnServerCountry { get; set; }
    public string? VpnServerIpAddress { get; set; }
    public double? VpnServerLatitude { get; set; }
    public double? VpnServerLongitude { get; set; }
    public DateTime? LastStatusUpdate { get; set; }
}

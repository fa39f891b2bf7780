// Part of the stand-in for the agent's filtering service and service manager (see Program.cs): their state and requests.
using System.Text.Json;
using System.Text.Json.Nodes;
using DraraRel.Configuration.Internal.Constants;
using DraraRel.Configuration.Internal.Helpers;
using DraraRel.Configuration.Options;
using DraraRel.Ipc;
using DraraRel.Ipc.Internal.Messages;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace DraraRel.AgentServices;

/// <summary>
/// The two services' state and the work of each request.
/// </summary>
internal class AgentState
{
    private static readonly TimeSpan ConnectDuration = TimeSpan.FromSeconds(1);

    private readonly ILogger<AgentState> _logger;
    private readonly IHostEnvironment _hostEnvironment;
    private readonly IOptionsMonitor<AgentServicesOptions> _options;
    private readonly IOptionsMonitor<SellalixVpnOptions> _vpnOptions;
    private readonly IOptionsMonitor<SellalixLocalDomainsOptions> _localDomainsOptions;
    private readonly object _settingsLock = new();
    private VpnConnectionState _vpnConnectionState = VpnConnectionState.Disconnected;
    private bool _locationReceived;

    public AgentState(ILogger<AgentState> logger, IHostEnvironment hostEnvironment, IOptionsMonitor<AgentServicesOptions> options,
        IOptionsMonitor<SellalixVpnOptions> vpnOptions, IOptionsMonitor<SellalixLocalDomainsOptions> localDomainsOptions)
    {
        _logger = logger;
        _hostEnvironment = hostEnvironment;
        _options = options;
        _vpnOptions = vpnOptions;
        _localDomainsOptions = localDomainsOptions;
    }

    public object HandleFilteringServiceRequest(IpcRequest request)
    {
        switch (request.Command)
        {
            case IpcRequest.GetStatus:
                var options = _options.CurrentValue;
                return new FilteringServiceStatus
                {
                    VpnEnabled = _vpnOptions.CurrentValue.IsEnabled,
                    VpnStateMode = _vpnOptions.CurrentValue.VpnSettingsStateMode,
                    VpnConnectionStatus = _vpnConnectionState,
                    OperationalState = options.OperationalState,
                    LocationRefreshRequested = options.LocationRefreshRequested && !_locationReceived,
                    Version = typeof(AgentState).Assembly.GetName().Version.ToString(),
                    Hostname = Environment.MachineName,
                    VpnServerName = options.VpnServerName,
                    VpnServerCountry = options.VpnServerCountry,
                    VpnServerIpAddress = options.VpnServerIpAddress,
                    VpnServerLatitude = options.VpnServerLatitude,
                    VpnServerLongitude = options.VpnServerLongitude,
                };
            case IpcRequest.RequestVpnConnect:
                _vpnConnectionState = VpnConnectionState.Connecting;
                _ = Task.Delay(ConnectDuration).ContinueWith(_ =>
                {
                    if (_vpnConnectionState == VpnConnectionState.Connecting)
                        _vpnConnectionState = VpnConnectionState.Connected;
                });
                return new IpcResult { Success = true };
            case IpcRequest.RequestVpnDisconnect:
                _vpnConnectionState = VpnConnectionState.Disconnected;
                return new IpcResult { Success = true };
            case IpcRequest.GetLocalDomainInformation:
                var localDomains = _localDomainsOptions.CurrentValue;
                return new LocalDomainInformation
                {
                    CategorizedLocalDomainsOrSuffixes = new Dictionary<string, IReadOnlyCollection<string>>
                    {
                        ["IPv4"] = localDomains.LocalDomainsIPv4,
                        ["IPv6"] = localDomains.LocalDomainsIPv6,
                        ["Global"] = localDomains.GlobalLocalDomains,
                    }
                };
            case IpcRequest.SendDeviceLocation:
                _logger.LogInformation("Device location received: {Latitude}, {Longitude}.", request.Latitude, request.Longitude);
                _locationReceived = true;
                return new IpcResult { Success = true };
            default:
                return new IpcResult { Success = false };
        }
    }

    public object HandleServiceManagerRequest(IpcRequest request)
    {
        switch (request.Command)
        {
            case IpcRequest.GetStatus:
                return new ServiceManagerStatus { LastStatusUpdate = _options.CurrentValue.LastStatusUpdate };
            case IpcRequest.SetTransportProtocol:
                StoreUserTransportProtocolOverride(request);
                return new IpcResult { Success = true };
            default:
                return new IpcResult { Success = false };
        }
    }

    /// <summary>
    /// Writes the per-user override into the writable settings file, where every program's configuration reads it.
    /// </summary>
    private void StoreUserTransportProtocolOverride(IpcRequest request)
    {
        var path = Path.Combine(_hostEnvironment.ContentRootPath, ContentRootConstants.SettingsSubdirectory,
            ContentRootConstants.WritableSettingsFileName);
        lock (_settingsLock)
        {
            var settings = File.Exists(path)
                ? JsonNode.Parse(File.ReadAllText(path), documentOptions: new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip })
                : null;
            settings ??= new JsonObject();
            var vpn = settings[SellalixVpnOptions.ConfigurationKey] ??= new JsonObject();
            new JsonWritableOptionsBuilder<SellalixVpnOptions>(vpn).Set(x => x.UserTransportProtocolOverride, request.TransportProtocol);
            File.WriteAllText(path, settings.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }

        _logger.LogInformation("User transport protocol override set to {TransportProtocol}.", request.TransportProtocol);
    }
}

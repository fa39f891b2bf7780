/*
 * The filtering service's status as the tray reads it. FilteringServiceStatus implements it with
 * setters so the JSON reply can fill it, and its nullable members may be absent.
 */
using DraraRel.Configuration.Enums;

namespace DraraRel.Ipc;

public interface IFilteringServiceStatus
{
    bool VpnEnabled { get; }
    VpnSettingsStateMode VpnStateMode { get; }
    VpnConnectionState? VpnConnectionStatus { get; }
    FilteringServiceOperationalState OperationalState { get; }
    bool LocationRefreshRequested { get; }
    string? Version { get; }
    string? Hostname { get; }
    string? VpnServerName { get; }
    string? VpnServerCountry { get; }
    string? VpnServerIpAddress { get; }
    double? VpnServerLatitude { get; }
    double? VpnServerLongitude { get; }
    long? VpnBytesSent { get; }
    long? VpnBytesReceived { get; }
}

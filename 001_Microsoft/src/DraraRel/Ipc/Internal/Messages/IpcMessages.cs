/*
 * The JSON shapes exchanged with the agent's services: one request type with a command name and
 * optional arguments, a success flag for plain commands, and the two status replies, whose public
 * setters let the serialiser fill them.
 */
using System;
using DraraRel.Configuration.Enums;

namespace DraraRel.Ipc.Internal.Messages;

/// <summary>
/// A request to one of the agent's services: the command's name and its arguments.
/// </summary>
internal class IpcRequest
{
    /// <summary>
    /// Through nameof, each command's wire text is its own identifier, so renaming a constant
    /// changes the command the service receives.
    /// </summary>
    public const string GetStatus = nameof(GetStatus);
    public const string RequestVpnConnect = nameof(RequestVpnConnect);
    public const string RequestVpnDisconnect = nameof(RequestVpnDisconnect);
    public const string GetLocalDomainInformation = nameof(GetLocalDomainInformation);
    public const string SendDeviceLocation = nameof(SendDeviceLocation);
    public const string SetTransportProtocol = nameof(SetTransportProtocol);

    public string Command { get; set; } = string.Empty;
    /// <summary>
    /// These arguments are nullable so that a command not using them leaves them null.
    /// SendDeviceLocation sets the coordinates, and SetTransportProtocol sets the protocol.
    /// </summary>
    public double? Latitude { get; set; }
    public double? Longitude { get; set; }
    public TransportProtocol? TransportProtocol { get; set; }
}

/// <summary>
/// The answer to a command that only succeeds or fails.
/// </summary>
internal class IpcResult
{
    public bool Success { get; set; }
}

internal class FilteringServiceStatus : IFilteringServiceStatus
{
    public bool VpnEnabled { get; set; }
    public VpnSettingsStateMode VpnStateMode { get; set; }
    public VpnConnectionState? VpnConnectionStatus { get; set; }
    public FilteringServiceOperationalState OperationalState { get; set; }
    public bool LocationRefreshRequested { get; set; }
    public string? Version { get; set; }
    public string? Hostname { get; set; }
    public string? VpnServerName { get; set; }
    public string? VpnServerCountry { get; set; }
    public string? VpnServerIpAddress { get; set; }
    public double? VpnServerLatitude { get; set; }
    public double? VpnServerLongitude { get; set; }
    public long? VpnBytesSent { get; set; }
    public long? VpnBytesReceived { get; set; }
}

internal class ServiceManagerStatus : IServiceManagerStatus
{
    public DateTime? LastStatusUpdate { get; set; }
}

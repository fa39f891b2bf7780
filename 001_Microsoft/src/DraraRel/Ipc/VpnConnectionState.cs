namespace DraraRel.Ipc;

/// <summary>
/// The state of the agent's VPN connection, as the filtering service reports it.
/// </summary>
public enum VpnConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Reconnecting,
    Restarting,
    Disconnecting,
    ResolveFailed,
    Faulted,
    Failed,
    Error,
}

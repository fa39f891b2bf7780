namespace DraraRel.Configuration.Enums;

/// <summary>
/// VPN transport protocols
/// </summary>
public enum TransportProtocol
{
    /// <summary>
    /// Internet Key Exchange v2
    /// </summary>
    IKEv2,
    
    /// <summary>
    /// WireGuard VPN
    /// </summary>
    WireGuard,

    /// <summary>
    /// OpenVPN
    /// </summary>
    OpenVpn
}

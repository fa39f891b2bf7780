namespace DraraRel.Configuration.Enums;

/// <summary>
/// This enum impacts how the DNS Agent handles the state of a devices' VPN settings.
/// </summary>
public enum VpnSettingsStateMode
{
    /// <summary>
    /// This mode indicates that we cannot observe any state of VPN settings with an implementation of platform-specific code. 
    /// This mode is known to be true when performing the actual operations of the agent produces unknown state. Typically,
    /// this means the target platform cannot tell us the state of the VPN server configuration currently in place, or
    /// in advance, the crucial information we require to operate the Agent in a stable fashion.
    /// </summary>
    /// <remarks>
    /// <para>While in this mode, no automatic responses will be applied. See the various utilities and services 
    /// that utilize this value to understand the fallback required while in this mode.</para>
    /// </remarks>
    NotSet = 0,

    /// <summary>
    /// This mode indicates an operating system may or may not be in a state similar to "NotSet", but it is known
    /// for sure that an Administrator or Defacto Administrator has elected to change the configuration of that
    /// device and that this agent cannot assume the authority to change the operating system level configuration 
    /// for the device. This setting does not represent the destructive statement "The Operating System refuses to
    /// give the agent critical information required to operate it" as would be the case of <see cref="NotSet"/>
    /// </summary>
    /// <remarks>
    /// <para>When in this mode, any statements about determinism of state for a given device will more or less be
    /// invalid.</para>
    /// </remarks>
    Manual = 1,

    /// <summary>
    /// This mode indicates that administrative password protections and operating systems are probably preventing users and services
    /// from modifying elements of the VPN Connection settings to make it less permissive. The DNSAgent will probably never short-circuit
    /// to use this value without really checking on whether the OS is in such a state. This value can only be assigned by a
    /// <see cref="VpnSettingsStateReader"/> implementation, and even then, this state is assumed to be true.
    /// </summary>
    AlwaysOn = 2,

    /// <summary>
    /// This mode indicates that the Agent has communicated with the cloud service and has received authoritative information
    /// that the device should be a in a disabled state. it is truly disabled if
    /// there has been no recorded user activity to indicate otherwise. That is - if the cloud service has deactivated
    /// a <see cref="Client"/>, and there has been no user activity or authenticated API activity, then the Agent knows
    /// that a user did intentionally disable the device. Likely a user has logged in since then, setting the
    /// <see cref="Client"/> back to an active state.
    /// </summary>
    /// <remarks>
    /// <para>In the event that the operating system configuration associated with the state of this device does
    /// not itself change, the Agent will ask for authoritative information from the cloud service about the state of the
    /// device the device to obtain a new state and act accordingly,</para>
    /// </remarks>
    Disabled = 3,

    /// <summary>
    /// The device's administrator removed the VPN from the device.
    /// </summary>
    RemovedByDeviceAdmin = 4,

    /// <summary>
    /// The VPN is forced disconnected.
    /// </summary>
    ForceVpnDisconnected = 5,

    /// <summary>
    /// The VPN is forced disconnected while the device keeps its connectivity.
    /// </summary>
    ForceVpnDisconnectedAllowConnectivity = 6,

    /// <summary>
    /// The VPN cannot connect because the user's credentials are missing.
    /// </summary>
    ErrorUserAuthCredentialsMissing = 7,

    /// <summary>
    /// The VPN is managed by a remote monitoring and management tool, not by the agent.
    /// </summary>
    ManagedByRmm = 8,

    /// <summary>
    /// The VPN is hidden from the user.
    /// </summary>
    Hidden = 9,
}

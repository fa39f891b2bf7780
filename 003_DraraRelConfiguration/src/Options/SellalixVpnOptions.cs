using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options {
    public class SellalixVpnOptions : ISellalixCommonOption {
        public static string ConfigurationKey => "Vpn";

        /// <summary>
        /// When VpnSettingsStateMode is Toggle, this string is then used to locate the corresponding VPN configuration to enable or disable.
        /// </summary>
        public string VpnSettingsStateModeFriendlyName { get; set; }

        /// <summary>
        /// Enables DraraRel to add itself to network interfaces that are already configured to use DraraRel DNS.
        /// </summary>
        public bool IsEnabled { get; set; } = false;

        /// <summary>
        /// The provider name for which DraraRel should enable or disable network traffic redirection. 
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// VpnSettingsStateMode.Disabled will do nothing to the configured VPN connection that DraraRel supports.
        /// VpnSettingsStateMode.Enabled will enable the configured VPN connection that DraraRel supports.
        /// VpnSettingsStateMode.Toggle will toggle the current state of the configured VPN connection that DraraRel supports.
        /// </summary>
        public VpnSettingsStateMode VpnSettingsStateMode { get; set; } = VpnSettingsStateMode.Disabled;

        /// <summary>
        /// Default transport protocol used by the DraraRel VPN client.
        /// </summary>
        public TransportProtocol TransportProtocol { get; set; } = TransportProtocol.WireGuard;

        /// <summary>
        /// When true, the per-user transport override is honored.
        /// </summary>
        public bool AllowUserTransportOverride { get; set; } = true;

        /// <summary>
        /// Per-user transport override. Null (the default) means no override.
        /// </summary>
        public TransportProtocol? UserTransportProtocolOverride { get; set; } = null;
    }
}

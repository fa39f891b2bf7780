using DraraRel.Configuration.Enums;

namespace DraraRel.Configuration.Options;

public static class TransportProtocolResolver
{
    /// <summary>
    /// The protocol the VPN uses: the user's override where overrides are allowed and one is set, else the default.
    /// </summary>
    public static TransportProtocol ResolveEffective(SellalixVpnOptions options) =>
        options.AllowUserTransportOverride && options.UserTransportProtocolOverride.HasValue
            ? options.UserTransportProtocolOverride.Value
            : options.TransportProtocol;
}

/*
 * Holds registry key paths and value names: two alternative base keys under SOFTWARE, one
 * whitelabeled and one branded, then the individual value names; several strings differ from their
 * constant names.
 */
namespace DraraRel.Configuration.Internal.Constants;

internal static class RegistryConstants
{
    /// <summary>
    /// Escaped backslashes give the path SOFTWARE\DNSAgent\Agent; no hive is included, so the hive
    /// comes from wherever the key is opened.
    /// </summary>
    public const string WhitelabelBaseKey = "SOFTWARE\\DNSAgent\\Agent";
    public const string BrandedBaseKey = "SOFTWARE\\DraraRel\\Agent";
    public const string ClientId = "ClientId";
    public const string OrganizationId = "OrganizationId";
    /// <summary>
    /// The constant SiteKey maps to the value name NetworkKey, so search the registry for
    /// NetworkKey.
    /// </summary>
    public const string SiteKey = "NetworkKey";
    public const string CustomHostname = "Hostname";
    public const string CustomTags = "Tags";
    /// <summary>
    /// Stored under UpstreamIpVersion, not the constant name.
    /// </summary>
    public const string UpstreamAddressFamily = "UpstreamIpVersion";
    public const string TrayIconEnabled = "TrayIcon";
    public const string TrayIconStatusInterval = "TrayIconUpdateStatusInterval";
    /// <summary>
    /// Stored under UpstreamOrder.
    /// </summary>
    public const string UpstreamProtocolTypeOrder = "UpstreamOrder";
    public const string UseDhcpFallbackWhenRestoring = "UseDhcpFallbackWhenRestoring";
    public const string IgnoredVpnInterfaceDescriptions = "IgnoreVpnInterfacesDescriptions";
    public const string IgnoredVpnInterfaceNames = "IgnoreVpnInterfacesNames";
    public const string InstallARPSystemComponent = "InstallARPSystemComponent";
    public const string IgnoreInconclusiveDNSResolution = "IgnoreInconclusiveDNSResolution";
    public const string IncludeLocalResolversEdnsRecords = "IncludeLocalResolversEdnsRecords";
    public const string EnableHyperVSupport = "EnableHyperVSupport";
    public const string IgnoreVpnInterfaces = "IgnoreVpnInterfaces";
    /// <summary>
    /// Maps to IgnoreVpnInterfacesServerValue, a separate value from IgnoreVpnInterfaces above;
    /// editing either string changes which registry value it names.
    /// </summary>
    public const string IgnoreLegacyVpnInterfaces = "IgnoreVpnInterfacesServerValue";
    public const string DNSDomainSuffixList = "DNSDomainSuffixList";
    public const string ProxyMethod = "ProxyMethod";
    public const string TransparentProxyUsePrecheck = "TransparentProxyUsePrecheck";
    public const string TransparentProxyPrecheckFailOpen = "TransparentProxyPrecheckFailOpen";
    
    //Active Users Constants
    public const string EndpointIsRegistered = "Registered";
    public const string Username = "Username";
    public const string UserSID = "UserSID";
    public const string DraraRelUserId = "DraraRelUserId";
}

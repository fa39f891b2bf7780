using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Options;
using Microsoft.Extensions.Configuration;
using Microsoft.Win32;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.System.Registry;

namespace DraraRel.Configuration.Internal.ConfigurationProviders;


// As much as this file is hideous, it is very much necessary.
// Right now end users, sysadmins can craft there own registry-based deployment packages.
// It's possible for end user, sysadmins to modify the registry.
// This file introduces some sort of mapping between the registry values and configurations.
// The brave, the foolish, or the pretentious should feel free to remodel this (or even enhance it - we
// don't opt to support IConfigurationSection because it requires that we deep copies all of the keyvalues in this dictionary, which is expensive).

/// <summary>
/// Reads Configuration out of a hive in a registry key. The registry keys and expected Option values are declared in
/// the <see cref="KNOWN_VALUES"/> dictionary. Use this dictionary to gain context with any expected configuration values.
/// </summary>
/// <remarks>
/// Apparently, components like Action1 don't like populating registries that start from <see cref="RegistryHive.LocalMachine"/> - 
/// these still work but they require a separate hive declaration for the registry provider. It may be easier to move this configuration
/// source after the appsettings.json source, as to avoid review confusion.
/// </remarks>
internal class RegistryConfigurationProvider : ConfigurationProvider
{
    /// <summary>
    /// Each parser writes the converted text of one registry value under the given configuration
    /// key. A value it cannot convert is stored as null, and that null key still counts in the
    /// comparison in Load.
    /// </summary>
    private delegate void RegistryValueParser(Dictionary<string, string?> configurationDictionary, string configurationKeyName, object registryValue);

    /// <summary>
    /// Mapping of legacy registry values to current configurations
    /// </summary>
    private static readonly Dictionary<string, (RegistryValueParser RegistryValueParser, string ConfigurationKeyName)> KNOWN_VALUES = new(StringComparer.OrdinalIgnoreCase)
    {
        //Agent
        ["Hostname"] = (RegistryStringParser, $"{SellalixRegistrationOptions.ConfigurationKey}:{nameof(SellalixRegistrationOptions.CustomHostname)}"),
        ["NetworkKey"] = (RegistryStringParser, $"{SellalixRegistrationOptions.ConfigurationKey}:{nameof(SellalixRegistrationOptions.SiteKey)}"),
        ["ClientId"] = (RegistryStringParser, $"{SellalixRegistrationOptions.ConfigurationKey}:{nameof(SellalixRegistrationOptions.ClientId)}"),
        ["Registered"] = (RegistryNullableBooleanStringIsZero, $"{SellalixRegistrationOptions.ConfigurationKey}:IsRegistered"),

        //Service - Active Users
        ["Username"] = (RegistryStringParser, $"{SellalixActiveUsersOptions.ConfigurationKey}:{nameof(SellalixActiveUsersOptions.Username)}"),
        ["UserSID"] = (RegistryStringParser, $"{SellalixActiveUsersOptions.ConfigurationKey}:{nameof(SellalixActiveUsersOptions.UserSID)}"),
        ["DraraRelUserId"] = (RegistryIntegerParser, $"{SellalixActiveUsersOptions.ConfigurationKey}:{nameof(SellalixActiveUsersOptions.DraraRelUserId)}"),

        //Service - Loopback Proxy
        ["UpstreamIpVersion"] = (RegistryUpstreamAddressFamily, $"{SellalixLoopbackProxyOptions.ConfigurationKey}:{nameof(SellalixLoopbackProxyOptions.UpstreamAddressFamily)}"),
        ["UseDhcpFallbackWhenRestoring"] = (RegistryUpstreamBooleanString, $"{SellalixLoopbackProxyOptions.ConfigurationKey}:{nameof(SellalixLoopbackProxyOptions.UseDhcpFallbackWhenRestoring)}"),
        ["IgnoreInconclusiveDNSResolution"] = (RegistryUpstreamBooleanString, $"{SellalixLoopbackProxyOptions.ConfigurationKey}:{nameof(SellalixLoopbackProxyOptions.IgnoreInconclusiveResolution)}"),
        ["IncludeLocalResolversEdnsRecords"] = (RegistryUpstreamBooleanString, $"{SellalixLoopbackProxyOptions.ConfigurationKey}:{nameof(SellalixLoopbackProxyOptions.IncludeLocalResolversEdnsRecords)}"),
        ["EnableHyperVSupport"] = (RegistryUpstreamBooleanString, $"{SellalixLoopbackProxyOptions.ConfigurationKey}:{nameof(SellalixLoopbackProxyOptions.EnableHyperVSupport)}"),
        ["IgnoreVpnInterfacesServerValue"] = (RegistryUpstreamBooleanString, $"{SellalixLoopbackProxyOptions.ConfigurationKey}:{nameof(SellalixLoopbackProxyOptions.IgnoreLegacyVpnInterfaces)}"),
        ["IgnoreVpnInterfaces"] = (RegistryUpstreamBooleanString, $"{SellalixLoopbackProxyOptions.ConfigurationKey}:{nameof(SellalixLoopbackProxyOptions.IgnoreVpnInterfaces)}"),

        //Tray Icon
        ["TrayIcon"] = (RegistryTrayEnabledStringParser, $"{SellalixTrayIconOptions.ConfigurationKey}:{nameof(SellalixTrayIconOptions.Enabled)}"),
        ["TrayIconUpdateStatusInterval"] = (RegistryTrayIntegerSecondTimespanParser, $"{SellalixTrayIconOptions.ConfigurationKey}:{nameof(SellalixTrayIconOptions.StatusUpdateInterval)}"),

        //Update
        ["InstallARPSystemComponent"] = (RegistryStringParser, $"{SellalixUpdateOptions.ConfigurationKey}:{nameof(SellalixUpdateOptions.InstallARPSystemComponent)}"),

        ["ProxyMethod"] = (RegistryStringParser, $"{SellalixFilteringTechnologyOptions.ConfigurationKey}:ProxyMethod"),

        ["TransparentProxyUsePrecheck"] = (RegistryStringParser, $"{SellalixTransparentProxyOptions.ConfigurationKey}:UsePrecheck"),
        ["TransparentProxyPrecheckFailOpen"] = (RegistryStringParser, $"{SellalixTransparentProxyOptions.ConfigurationKey}:PrecheckFailOpen")
    };

    private readonly RegistryHive _registryHive;
    private readonly RegistryView _registryView;
    private readonly string _registryKey;

    /// <summary>
    /// Constructs an instance of the <see cref="RegistryConfigurationProvider"/> class
    /// </summary>
    /// <param name="registryHive">The <see cref="RegistryHive"/> to load configuration values from.</param>
    /// <param name="registryView">The <see cref="RegistryView"/> to load values out of the <see cref="RegistryHive"/></param>
    /// <param name="registryKey">A case-insentive key under <see cref="_registryView"/> where configuration values are expected to live.</param>
    /// <remarks>When constructed, this instance will spawn a background thread to watch for changes in whatever key you pass.</remarks>
    public RegistryConfigurationProvider(RegistryHive registryHive, RegistryView registryView, string registryKey)
    {
        _registryHive = registryHive;
        _registryView = registryView;
        _registryKey = registryKey;
        // Background thread, so it never keeps the process alive on shutdown.
        new Thread(RegistryUpdateThread){ IsBackground = true, Name = "Registry Configuration Provider Update Thread"}.Start();
    }

    /// <summary>
    /// Loads the registry into the <see cref="ConfigurationProvider.Data"/> member for this provider
    /// </summary>
    public override void Load()
    {
        var configurationData = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);

        using var baseKey = RegistryKey.OpenBaseKey(_registryHive, _registryView);
        // A missing key returns before Data is touched, so values from an earlier load stay in
        // place and no reload fires.
        if (baseKey is null) return;
        using var applicationRegistryKey = baseKey.OpenSubKey(_registryKey);
        if (applicationRegistryKey is null) return;

        foreach (var registryValue in applicationRegistryKey.GetValueNames())
        {
            object? value = applicationRegistryKey.GetValue(registryValue);
            if (value is null) continue;
            // Names not listed in KNOWN_VALUES are ignored. The lookup is case-insensitive, so
            // "hostname" and "Hostname" map alike.
            if (KNOWN_VALUES.TryGetValue(registryValue, out var propertyFormatter))
                propertyFormatter.RegistryValueParser(configurationData, propertyFormatter.ConfigurationKeyName, value);
        }

        // This reload is expensive and in-turn will inflate Closure/Func classes from use of MemoryExtensions extensions
        // because Microsoft uses ReloadToken inside ConfigurationBuilder. It is cheaper to just check elements
        var doReload = Data.Count != configurationData.Count || !configurationData.All(x => Data.TryGetValue(x.Key, out var value) && value == x.Value) ;
        // Reload only when the count or any key/value pair differs. For example, a notification
        // for an unrelated subkey that leaves the same parsed entries does not call OnReload.
        if (doReload)
        {
            // Data is replaced as a whole, so a value deleted from the registry drops out of
            // configuration instead of keeping its old text.
            Data = configurationData;
            OnReload();
        }
    }
    
    /// <summary>
    /// Watch loop with no exit. Each pass reopens the key, blocks until Windows reports a change,
    /// then reloads. Every failure path waits 5 seconds before retrying, so a missing or unreadable
    /// key does not spin the CPU.
    /// </summary>
    private void RegistryUpdateThread(object? state)
    {
        while(true)
        {
            try
            {
                using RegistryKey? baseKey = RegistryKey.OpenBaseKey(_registryHive, _registryView);
                using RegistryKey? applicationRegistryKey = baseKey?.OpenSubKey(_registryKey, false);
                
                // The key does not exist yet, so there is no handle to watch. Poll every 5 seconds
                // until it is created.
                if (applicationRegistryKey == null)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                    continue;
                }

                // As much as I blame the IDisposable on this SafeRegistryHandle, crawling the maintainability of this
                // feature for why it is necessary to honor disposal of the passed in SafeRegistryHandle, comes out to about
                // 1/2 hour worth of work. Just wrap this in a using statement and one should expect no leakage. 
                // https://stackoverflow.com/questions/6277942/raising-an-event-when-a-value-in-the-registry-changes
                WIN32_ERROR notifyResult = PInvoke.RegNotifyChangeKeyValue(
                    applicationRegistryKey.Handle,
                    true,
                    REG_NOTIFY_FILTER.REG_NOTIFY_CHANGE_NAME | REG_NOTIFY_FILTER.REG_NOTIFY_CHANGE_ATTRIBUTES | REG_NOTIFY_FILTER.REG_NOTIFY_CHANGE_LAST_SET | REG_NOTIFY_FILTER.REG_NOTIFY_CHANGE_SECURITY, null, false);
                if(notifyResult != WIN32_ERROR.ERROR_SUCCESS)
                {
                    // I don't really know what to do here - wait a little bit and try again.
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                    // Registration failed. Retry with a freshly opened key after the same 5 second
                    // wait.
                    continue;
                }
                // The notify call was made synchronously (last argument false), so it only returns
                // once something under the key or its subkeys changed. Load then rereads every
                // value.
                Load();
            }
            catch(Exception)
            {
                // Sleep for a bit, let Windows get a chance to recover?
                Thread.Sleep(TimeSpan.FromSeconds(5));
            }
        }
        // ReSharper disable once FunctionNeverReturns
    }

    private static void RegistryStringParser(Dictionary<string, string?> configurationDictionary, string configurationKeyName, object registryValue) => configurationDictionary[configurationKeyName] = registryValue.ToString();

    /// <summary>
    /// The input is lower-cased first, so "IPv4" maps to IPv4. Any unrecognised text, including
    /// empty, falls back to DualStack.
    /// </summary>
    private static void RegistryUpstreamAddressFamily(Dictionary<string, string?> configurationDictionary, string configurationKeyName, object registryValue) => configurationDictionary[configurationKeyName] = (registryValue.ToString() ?? string.Empty).ToLower() switch
    {
        "ipv6-ipv4" => UpstreamAddressFamily.DualStack.ToString(),
        "ipv4-ipv6" => UpstreamAddressFamily.DualStack.ToString(),
        "ipv4" => UpstreamAddressFamily.IPv4.ToString(),
        "ipv6" => UpstreamAddressFamily.IPv6.ToString(),
        _ => UpstreamAddressFamily.DualStack.ToString(),
    };

    /// <summary>
    /// Only "Enabled" in any case gives "True". Every other value, such as "Disabled" or a DWORD 1,
    /// gives "False".
    /// </summary>
    private static void RegistryTrayEnabledStringParser(Dictionary<string, string?> configurationDictionary, string configurationKeyName, object registryValue) => configurationDictionary[configurationKeyName] = registryValue.ToString()!.Equals("Enabled", StringComparison.OrdinalIgnoreCase).ToString();

    /// <summary>
    /// The value is a whole number of seconds, e.g. 90 becomes "00:01:30". Non-integer text stores
    /// null.
    /// </summary>
    private static void RegistryTrayIntegerSecondTimespanParser(Dictionary<string, string?> configurationDictionary, string configurationKeyName, object registryValue) => configurationDictionary[configurationKeyName] = int.TryParse(registryValue.ToString(), out var value) 
        ? TimeSpan.FromSeconds(value).ToString() 
        : null;

    /// <summary>
    /// Only text that bool.TryParse accepts ("true"/"false", any case) is kept. A DWORD 1 stores
    /// null rather than true.
    /// </summary>
    private static void RegistryUpstreamBooleanString(Dictionary<string, string?> configurationDictionary, string configurationKeyName, object registryValue) => configurationDictionary[configurationKeyName] = bool.TryParse(registryValue.ToString(), out var value) 
        ? value.ToString() 
        : null;
    
    private static void RegistryNullableLongString(Dictionary<string, string?> configurationDictionary, string configurationKeyName, object registryValue) => configurationDictionary[configurationKeyName] = long.TryParse(registryValue.ToString(), out var value) 
        ? value.ToString() 
        : null;

    /// <summary>
    /// Blank text gives "False". Only exactly "1" (a DWORD 1 prints as "1") gives "True", so "true"
    /// or "2" give "False".
    /// </summary>
    private static void RegistryNullableBooleanStringIsZero(Dictionary<string, string?> configurationDictionary, string configurationKeyName, object registryValue)
    {
        var stringValue = registryValue.ToString();
        if (string.IsNullOrWhiteSpace(stringValue)) configurationDictionary[configurationKeyName] = false.ToString();
        else configurationDictionary[configurationKeyName] = stringValue.Equals("1").ToString();
    }
    
    /// <summary>
    /// "42" stores "42". Non-numeric or out-of-range text stores null.
    /// </summary>
    private static void RegistryIntegerParser(Dictionary<string, string?> configurationDictionary, string configurationKeyName, object registryValue) => configurationDictionary[configurationKeyName] = int.TryParse(registryValue.ToString(), out var value) 
        ? value.ToString() 
        : null;
}

using System.Text.Json;
using System.Text.Json.Serialization;
using DraraRel.Configuration.Options;

namespace DraraRel.Configuration.Internal.Helpers;

// Source generated context for better startup and trimming performance
// https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/source-generation
[JsonSerializable(typeof(SellalixActiveUsersOptions))]
[JsonSerializable(typeof(SellalixApiOptions))]
[JsonSerializable(typeof(SellalixBlockPageOptions))]
[JsonSerializable(typeof(SellalixComplianceOptions))]
[JsonSerializable(typeof(SellalixCyberSightOptions))]
[JsonSerializable(typeof(SellalixDiagnosticsOptions))]
[JsonSerializable(typeof(SellalixFilteringOptions))]
[JsonSerializable(typeof(SellalixFilteringTechnologyOptions))]
[JsonSerializable(typeof(SellalixIpcOptions))]
[JsonSerializable(typeof(SellalixLocalDomainsOptions))]
[JsonSerializable(typeof(SellalixLogCachingOptions))]
[JsonSerializable(typeof(SellalixLogOptions))]
[JsonSerializable(typeof(SellalixLoopbackProxyOptions))]
[JsonSerializable(typeof(SellalixMessageProcessorOptions))]
[JsonSerializable(typeof(SellalixNtpTimeProviderOptions))]
[JsonSerializable(typeof(SellalixPolicyServiceOptions))]
[JsonSerializable(typeof(SellalixQueryProcessorOptions))]
[JsonSerializable(typeof(SellalixRegistrationOptions))]
[JsonSerializable(typeof(SellalixServiceMonitoringOptions))]
[JsonSerializable(typeof(SellalixStatusApiOptions))]
[JsonSerializable(typeof(SellalixSynchronizationOptions))]
[JsonSerializable(typeof(SellalixTransparentProxyOptions))]
[JsonSerializable(typeof(SellalixTrayIconOptions))]
[JsonSerializable(typeof(SellalixUpdateOptions))]
[JsonSerializable(typeof(SellalixVpnOptions))]
[JsonSourceGenerationOptions(
    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
    IgnoreReadOnlyFields = true,
    IgnoreReadOnlyProperties = true,
    NumberHandling = JsonNumberHandling.AllowReadingFromString,
    ReadCommentHandling = JsonCommentHandling.Skip,
    UseStringEnumConverter = true,
    WriteIndented = true)]
internal partial class SellalixConfigurationJsonSerializerContext : JsonSerializerContext
{
}

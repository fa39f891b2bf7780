using System.Text.Json.Serialization;
using DraraRel.Configuration.Bootstrapping;
using DraraRel.Configuration.Options;

namespace DraraRel.Configuration.Internal.Helpers;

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
    WriteIndented = true,
    NumberHandling = JsonNumberHandling.AllowReadingFromString,
    ReadCommentHandling = JsonCommentHandling.Skip,
    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
    IgnoreReadOnlyFields = true,
    IgnoreReadOnlyProperties = true,
    UseStringEnumConverter = true)]
internal partial class SellalixConfigurationJsonSerializerContext : JsonSerializerContext;

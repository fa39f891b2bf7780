using System.Text.Json.Serialization;

namespace DraraRel.Configuration.Internal.Helpers
{
  [JsonSourceGenerationOptions(
    WriteIndented = true,
    NumberHandling = JsonNumberHandling.AllowReadingFromString,
    ReadCommentHandling = JsonCommentHandling.Skip,
    IgnoreReadOnlyFields = true,
    IgnoreReadOnlyProperties = true,
    UseStringEnumConverter = true,
    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault)]
  [JsonSerializable(typeof(Options.SellalixActiveUsersOptions))]
  [JsonSerializable(typeof(Options.SellalixApiOptions))]
  [JsonSerializable(typeof(Options.SellalixBlockPageOptions))]
  [JsonSerializable(typeof(Options.SellalixComplianceOptions))]
  [JsonSerializable(typeof(Options.SellalixCyberSightOptions))]
  [JsonSerializable(typeof(Options.SellalixDiagnosticsOptions))]
  [JsonSerializable(typeof(Options.SellalixFilteringOptions))]
  [JsonSerializable(typeof(Options.SellalixFilteringTechnologyOptions))]
  [JsonSerializable(typeof(Options.SellalixIpcOptions))]
  [JsonSerializable(typeof(Options.SellalixLocalDomainsOptions))]
  [JsonSerializable(typeof(Options.SellalixLogCachingOptions))]
  [JsonSerializable(typeof(Options.SellalixLogOptions))]
  [JsonSerializable(typeof(Options.SellalixLoopbackProxyOptions))]
  [JsonSerializable(typeof(Options.SellalixMessageProcessorOptions))]
  [JsonSerializable(typeof(Options.SellalixNtpTimeProviderOptions))]
  [JsonSerializable(typeof(Options.SellalixPolicyServiceOptions))]
  [JsonSerializable(typeof(Options.SellalixQueryProcessorOptions))]
  [JsonSerializable(typeof(Options.SellalixRegistrationOptions))]
  [JsonSerializable(typeof(Options.SellalixServiceMonitoringOptions))]
  [JsonSerializable(typeof(Options.SellalixStatusApiOptions))]
  [JsonSerializable(typeof(Options.SellalixSynchronizationOptions))]
  [JsonSerializable(typeof(Options.SellalixTransparentProxyOptions))]
  [JsonSerializable(typeof(Options.SellalixTrayIconOptions))]
  [JsonSerializable(typeof(Options.SellalixUpdateOptions))]
  [JsonSerializable(typeof(Options.SellalixVpnOptions))]
  internal partial class SellalixConfigurationJsonSerializerContext : JsonSerializerContext
  {
  }
}

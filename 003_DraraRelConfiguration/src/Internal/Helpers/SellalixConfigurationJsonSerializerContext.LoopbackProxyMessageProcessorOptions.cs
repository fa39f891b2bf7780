/*
 * Part of a System.Text.Json serializer context that describes and writes configuration option
 * objects. A loopback proxy options writer emits each property straight to a Utf8JsonWriter, skips
 * any property that holds its default, and passes collections, TimeSpan values and the address
 * family enum to other members of the context. Message processor options get two things:
 * JsonTypeInfo that is built once and cached, made from a parameterless constructor and five
 * property descriptors, and a matching direct writer with the same skip-defaults rule. An accessor
 * for NTP time provider options resolves and caches its type info through the context's Options in
 * the same way.
 */
#nullable enable
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Options;

namespace DraraRel.Configuration.Internal.Helpers;

internal partial class SellalixConfigurationJsonSerializerContext : JsonSerializerContext, IJsonTypeInfoResolver
{


    /// <summary>
    /// Writes a SellalixLoopbackProxyOptions as one JSON object, in the property order below.
    /// Reference-typed properties are skipped when null, bools when false, ints when zero and
    /// TimeSpans when TimeSpan.Zero, so a reader finds them absent rather than holding an explicit
    /// value. For example, suppose an instance has PingIpAddressRetries = 3, UpstreamAddressFamily
    /// = IPv4 and every other member at its default. It produces an object that holds just that one
    /// number.
    /// </summary>
    private void SellalixLoopbackProxyOptionsSerializeHandler(Utf8JsonWriter writer, SellalixLoopbackProxyOptions? value)
    {
        // A null instance becomes the JSON literal null rather than an empty object, and no start
        // or end object token is written for it.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        // Only null skips this property. An empty but non-null collection is still passed to the
        // ushort collection writer.
        IReadOnlyCollection<ushort>? propValueIncompatibleDnsResourceRecordTypes = value.IncompatibleDnsResourceRecordTypes;
        if (propValueIncompatibleDnsResourceRecordTypes != null)
        {
            // The name is written here, before the helper is called, so the helper is left to
            // write the value at the writer's current position.
            writer.WritePropertyName(PropName_IncompatibleDnsResourceRecordTypes);
            IReadOnlyCollectionUInt16SerializeHandler(writer, propValueIncompatibleDnsResourceRecordTypes);
        }

        bool propValueIgnoreInconclusiveResolution = value.IgnoreInconclusiveResolution;
        // A false value is left out, so only true ever appears for this flag.
        if (propValueIgnoreInconclusiveResolution != default(bool))
        {
            writer.WriteBoolean(PropName_IgnoreInconclusiveResolution, propValueIgnoreInconclusiveResolution);
        }

        TimeSpan propValueInterfaceChangeInterval = value.InterfaceChangeInterval;
        // TimeSpan values are compared with TimeSpan.Zero. A non-zero interval is written as a
        // name followed by a value from the context's TimeSpan metadata, so that member decides
        // the text format, not this method.
        if (propValueInterfaceChangeInterval != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_InterfaceChangeInterval);
            JsonSerializer.Serialize(writer, propValueInterfaceChangeInterval, TimeSpan);
        }

        // A null address leaves the property out. An empty string is not null and is written as
        // "".
        string? propValueFakeIpv4Address = value.FakeIpv4Address;
        if (propValueFakeIpv4Address != null)
        {
            writer.WriteString(PropName_FakeIpv4Address, propValueFakeIpv4Address);
        }

        TimeSpan propValuePingIpAddressTimeout = value.PingIpAddressTimeout;
        if (propValuePingIpAddressTimeout != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_PingIpAddressTimeout);
            JsonSerializer.Serialize(writer, propValuePingIpAddressTimeout, TimeSpan);
        }

        // Zero retries and an unset value look the same here: both leave the property out.
        int propValuePingIpAddressRetries = value.PingIpAddressRetries;
        if (propValuePingIpAddressRetries != default(int))
        {
            writer.WriteNumber(PropName_PingIpAddressRetries, propValuePingIpAddressRetries);
        }

        // Listener setup retries follow the same rule: zero is omitted, and any other value,
        // negatives included, is written as a plain number.
        int propValueListenerSetupMaxRetries = value.ListenerSetupMaxRetries;
        if (propValueListenerSetupMaxRetries != default(int))
        {
            writer.WriteNumber(PropName_ListenerSetupMaxRetries, propValueListenerSetupMaxRetries);
        }

        TimeSpan propValueListenerSetupRetryInterval = value.ListenerSetupRetryInterval;
        if (propValueListenerSetupRetryInterval != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_ListenerSetupRetryInterval);
            JsonSerializer.Serialize(writer, propValueListenerSetupRetryInterval, TimeSpan);
        }

        // Both listener address lists go through the string collection writer. Each list is
        // written only when non-null, and the two are independent of each other.
        IReadOnlyCollection<string>? propValueListenerIPv4Addresses = value.ListenerIPv4Addresses;
        if (propValueListenerIPv4Addresses != null)
        {
            writer.WritePropertyName(PropName_ListenerIPv4Addresses);
            IReadOnlyCollectionStringSerializeHandler(writer, propValueListenerIPv4Addresses);
        }

        IReadOnlyCollection<string>? propValueListenerIPv6Addresses = value.ListenerIPv6Addresses;
        if (propValueListenerIPv6Addresses != null)
        {
            writer.WritePropertyName(PropName_ListenerIPv6Addresses);
            IReadOnlyCollectionStringSerializeHandler(writer, propValueListenerIPv6Addresses);
        }

        // The upstream reachability and resolution settings follow the same rules: a zero interval
        // or a zero limit writes nothing.
        TimeSpan propValueUpstreamReachabilityInterval = value.UpstreamReachabilityInterval;
        if (propValueUpstreamReachabilityInterval != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_UpstreamReachabilityInterval);
            JsonSerializer.Serialize(writer, propValueUpstreamReachabilityInterval, TimeSpan);
        }

        int propValueUpstreamReachabilityRetryLimit = value.UpstreamReachabilityRetryLimit;
        if (propValueUpstreamReachabilityRetryLimit != default(int))
        {
            writer.WriteNumber(PropName_UpstreamReachabilityRetryLimit, propValueUpstreamReachabilityRetryLimit);
        }

        int propValueUpstreamResolutionFailureLimit = value.UpstreamResolutionFailureLimit;
        if (propValueUpstreamResolutionFailureLimit != default(int))
        {
            writer.WriteNumber(PropName_UpstreamResolutionFailureLimit, propValueUpstreamResolutionFailureLimit);
        }

        // The resolver and ping timeouts are each checked on their own, so any subset of them can
        // appear in the output.
        TimeSpan propValueLocalDomainResolverTotalTimeout = value.LocalDomainResolverTotalTimeout;
        if (propValueLocalDomainResolverTotalTimeout != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_LocalDomainResolverTotalTimeout);
            JsonSerializer.Serialize(writer, propValueLocalDomainResolverTotalTimeout, TimeSpan);
        }

        TimeSpan propValueUpstreamResolverTimeout = value.UpstreamResolverTimeout;
        if (propValueUpstreamResolverTimeout != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_UpstreamResolverTimeout);
            JsonSerializer.Serialize(writer, propValueUpstreamResolverTimeout, TimeSpan);
        }

        TimeSpan propValuePingLocalDomainResolverTimeout = value.PingLocalDomainResolverTimeout;
        if (propValuePingLocalDomainResolverTimeout != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_PingLocalDomainResolverTimeout);
            JsonSerializer.Serialize(writer, propValuePingLocalDomainResolverTimeout, TimeSpan);
        }

        // The two VPN flags are independent, and each is written only when true.
        bool propValueIgnoreVpnInterfaces = value.IgnoreVpnInterfaces;
        if (propValueIgnoreVpnInterfaces != default(bool))
        {
            writer.WriteBoolean(PropName_IgnoreVpnInterfaces, propValueIgnoreVpnInterfaces);
        }

        bool propValueIgnoreLegacyVpnInterfaces = value.IgnoreLegacyVpnInterfaces;
        if (propValueIgnoreLegacyVpnInterfaces != default(bool))
        {
            writer.WriteBoolean(PropName_IgnoreLegacyVpnInterfaces, propValueIgnoreLegacyVpnInterfaces);
        }

        // The name and description filters are lists of strings. Null skips a list, while a
        // non-null list, even an empty one, is written.
        IReadOnlyCollection<string>? propValueIgnoredVpnInterfaceNames = value.IgnoredVpnInterfaceNames;
        if (propValueIgnoredVpnInterfaceNames != null)
        {
            writer.WritePropertyName(PropName_IgnoredVpnInterfaceNames);
            IReadOnlyCollectionStringSerializeHandler(writer, propValueIgnoredVpnInterfaceNames);
        }

        IReadOnlyCollection<string>? propValueIgnoredVpnInterfaceDescriptions = value.IgnoredVpnInterfaceDescriptions;
        if (propValueIgnoredVpnInterfaceDescriptions != null)
        {
            writer.WritePropertyName(PropName_IgnoredVpnInterfaceDescriptions);
            IReadOnlyCollectionStringSerializeHandler(writer, propValueIgnoredVpnInterfaceDescriptions);
        }

        // The service names are written as plain strings when non-null, with no checks on their
        // contents.
        string? propValueSharedAccessServiceName = value.SharedAccessServiceName;
        if (propValueSharedAccessServiceName != null)
        {
            writer.WriteString(PropName_SharedAccessServiceName, propValueSharedAccessServiceName);
        }

        string? propValueHostNetworkServiceName = value.HostNetworkServiceName;
        if (propValueHostNetworkServiceName != null)
        {
            writer.WriteString(PropName_HostNetworkServiceName, propValueHostNetworkServiceName);
        }

        // These four timeouts use the same TimeSpan rule: zero is omitted and any other duration
        // goes through the context's TimeSpan metadata.
        TimeSpan propValueConflictingServiceQueryStatusTimeout = value.ConflictingServiceQueryStatusTimeout;
        if (propValueConflictingServiceQueryStatusTimeout != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_ConflictingServiceQueryStatusTimeout);
            JsonSerializer.Serialize(writer, propValueConflictingServiceQueryStatusTimeout, TimeSpan);
        }

        TimeSpan propValueNetShCommandTimeout = value.NetShCommandTimeout;
        if (propValueNetShCommandTimeout != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_NetShCommandTimeout);
            JsonSerializer.Serialize(writer, propValueNetShCommandTimeout, TimeSpan);
        }

        TimeSpan propValueStopProxyPerInterfaceTimeout = value.StopProxyPerInterfaceTimeout;
        if (propValueStopProxyPerInterfaceTimeout != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_StopProxyPerInterfaceTimeout);
            JsonSerializer.Serialize(writer, propValueStopProxyPerInterfaceTimeout, TimeSpan);
        }

        TimeSpan propValueStopProxyMinimumTimeout = value.StopProxyMinimumTimeout;
        if (propValueStopProxyMinimumTimeout != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_StopProxyMinimumTimeout);
            JsonSerializer.Serialize(writer, propValueStopProxyMinimumTimeout, TimeSpan);
        }

        // The protocol order is written verbatim as a string. Nothing here parses or checks what
        // it contains.
        string? propValueUpstreamProtocolTypeOrder = value.UpstreamProtocolTypeOrder;
        if (propValueUpstreamProtocolTypeOrder != null)
        {
            writer.WriteString(PropName_UpstreamProtocolTypeOrder, propValueUpstreamProtocolTypeOrder);
        }

        // Unlike the other members, the enum is compared with UpstreamAddressFamily.IPv4 rather
        // than with default, so IPv4 is the value that gets left out. Any other member is written
        // through the context's enum metadata, including the one whose underlying value is zero if
        // that member is not IPv4.
        UpstreamAddressFamily propValueUpstreamAddressFamily = value.UpstreamAddressFamily;
        if (propValueUpstreamAddressFamily != global::DraraRel.Configuration.Enums.UpstreamAddressFamily.IPv4)
        {
            writer.WritePropertyName(PropName_UpstreamAddressFamily);
            JsonSerializer.Serialize(writer, propValueUpstreamAddressFamily, UpstreamAddressFamily);
        }

        // These four flags are each written only when true.
        bool propValueUseDhcpFallbackWhenRestoring = value.UseDhcpFallbackWhenRestoring;
        if (propValueUseDhcpFallbackWhenRestoring != default(bool))
        {
            writer.WriteBoolean(PropName_UseDhcpFallbackWhenRestoring, propValueUseDhcpFallbackWhenRestoring);
        }

        bool propValueIncludeLocalResolversEdnsRecords = value.IncludeLocalResolversEdnsRecords;
        if (propValueIncludeLocalResolversEdnsRecords != default(bool))
        {
            writer.WriteBoolean(PropName_IncludeLocalResolversEdnsRecords, propValueIncludeLocalResolversEdnsRecords);
        }

        bool propValueEnableHyperVSupport = value.EnableHyperVSupport;
        if (propValueEnableHyperVSupport != default(bool))
        {
            writer.WriteBoolean(PropName_EnableHyperVSupport, propValueEnableHyperVSupport);
        }

        bool propValueEnableDualStackListener = value.EnableDualStackListener;
        if (propValueEnableDualStackListener != default(bool))
        {
            writer.WriteBoolean(PropName_EnableDualStackListener, propValueEnableDualStackListener);
        }

        // LocalResolvers is the last property and follows the list rule: it is omitted only when
        // null.
        IReadOnlyCollection<string>? propValueLocalResolvers = value.LocalResolvers;
        if (propValueLocalResolvers != null)
        {
            writer.WritePropertyName(PropName_LocalResolvers);
            IReadOnlyCollectionStringSerializeHandler(writer, propValueLocalResolvers);
        }

        // No early return follows WriteStartObject, so every non-null instance produces a balanced
        // object.
        writer.WriteEndObject();
    }
    /// <summary>
    /// Gets the JsonTypeInfo for SellalixMessageProcessorOptions from Options on the first read and
    /// keeps it in the backing field, so later reads return the same instance. The cast depends on
    /// Options returning metadata typed for exactly this type.
    /// </summary>
    public JsonTypeInfo<SellalixMessageProcessorOptions> SellalixMessageProcessorOptions
    {
        get => _SellalixMessageProcessorOptions ??= (JsonTypeInfo<SellalixMessageProcessorOptions>)Options.GetTypeInfo(typeof(SellalixMessageProcessorOptions));
    }

    /// <summary>
    /// Builds the metadata for SellalixMessageProcessorOptions against the given options. If the
    /// options carry a custom converter for this type, the helper returns converter-based info and
    /// the object description below is skipped. Otherwise the object metadata is assembled from the
    /// parameterless constructor, the five property descriptors and the direct writer.
    /// </summary>
    private JsonTypeInfo<SellalixMessageProcessorOptions> Create_SellalixMessageProcessorOptions(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<SellalixMessageProcessorOptions>(options, out JsonTypeInfo<SellalixMessageProcessorOptions> jsonTypeInfo))
        {
            // Reading creates an instance through the parameterless constructor and then assigns
            // properties through their setters. No constructor parameters are involved, which is
            // why both parameter-related entries are null. The property initializer is a lambda,
            // so the descriptors are built when the library asks for them rather than here.
            JsonObjectInfoValues<SellalixMessageProcessorOptions> objectInfo = new()
            {
                ObjectCreator = static () => new SellalixMessageProcessorOptions(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => SellalixMessageProcessorOptionsPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = static () => typeof(SellalixMessageProcessorOptions).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                SerializeHandler = SellalixMessageProcessorOptionsSerializeHandler
            };
            // Combines the values above with the given options into object metadata for this type.
            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);

            // A null NumberHandling means no per-type override, so the number handling set on the
            // options applies.
            jsonTypeInfo.NumberHandling = null;
        }

        // This is set on both branches, including converter-based info, so the type info records
        // this context as its source.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Returns the property descriptors in a fixed order: 0 UpstreamUrl, 1 Timeout, 2 MaxBatchSize,
    /// 3 UploadInterval, 4 ApiFailureRecordRetentionPeriod. The array length must equal the number
    /// of entries filled in. Adding a property therefore means growing the array, adding a
    /// descriptor and extending the direct writer below.
    /// </summary>
    private static JsonPropertyInfo[] SellalixMessageProcessorOptionsPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[5];
        // Each descriptor reads and writes through static lambdas that cast obj to the options
        // type, so accessing values uses no reflection. Reflection is used only by
        // AttributeProviderFactory, which looks up the property by name and type when attributes
        // are requested. PropertyName is the CLR name. A null JsonPropertyName means no explicit
        // override, so the options' naming policy, if any, decides the JSON name.
        JsonPropertyInfoValues<string?> uPIdx0 = new JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions)obj).UpstreamUrl,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions)obj).UpstreamUrl = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "UpstreamUrl",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions).GetProperty("UpstreamUrl", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, uPIdx0);
        // Marks UpstreamUrl as non-nullable in both directions. When the options respect nullable
        // annotations, a null value for it is rejected on reading and on writing through this
        // metadata; otherwise these flags have no effect.
        properties[0].IsGetNullable = false;
        properties[0].IsSetNullable = false;
        // In this TimeSpan setter the null-forgiving value! has no effect, because the type is a
        // value type; it matters only in the string descriptor.
        JsonPropertyInfoValues<global::System.TimeSpan> uPIdx1 = new JsonPropertyInfoValues<global::System.TimeSpan>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions)obj).Timeout,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions)obj).Timeout = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Timeout",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions).GetProperty("Timeout", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.TimeSpan), global::System.Array.Empty<global::System.Type>(), null)
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, uPIdx1);
        // MaxBatchSize has no converter and no NumberHandling override, so the options decide
        // details such as whether quoted numbers are accepted.
        JsonPropertyInfoValues<int> uPIdx2 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions)obj).MaxBatchSize,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions)obj).MaxBatchSize = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "MaxBatchSize",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions).GetProperty("MaxBatchSize", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, uPIdx2);
        // This descriptor has the same shape as Timeout; only the property it accesses and the
        // name used for the attribute lookup differ.
        JsonPropertyInfoValues<global::System.TimeSpan> uPIdx3 = new JsonPropertyInfoValues<global::System.TimeSpan>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions)obj).UploadInterval,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions)obj).UploadInterval = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "UploadInterval",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions).GetProperty("UploadInterval", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.TimeSpan), global::System.Array.Empty<global::System.Type>(), null)
        };
        properties[3] = JsonMetadataServices.CreatePropertyInfo(options, uPIdx3);
        // This is the last entry and fills index 4, the final slot of the five-element array.
        JsonPropertyInfoValues<global::System.TimeSpan> uPIdx4 = new JsonPropertyInfoValues<global::System.TimeSpan>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions)obj).ApiFailureRecordRetentionPeriod,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions)obj).ApiFailureRecordRetentionPeriod = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ApiFailureRecordRetentionPeriod",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions).GetProperty("ApiFailureRecordRetentionPeriod", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.TimeSpan), global::System.Array.Empty<global::System.Type>(), null)
        };
        properties[4] = JsonMetadataServices.CreatePropertyInfo(options, uPIdx4);

        // The library uses this array for reading property by property, and for writing when the
        // direct writer is not used.
        return properties;
    }

    /// <summary>
    /// Writes SellalixMessageProcessorOptions directly, with the same skip-defaults rule as the
    /// loopback writer. A null UpstreamUrl is omitted here even though its descriptor marks it
    /// non-nullable, so this path never writes null for it. It must cover the same properties as
    /// the descriptor array above.
    /// </summary>
    private void SellalixMessageProcessorOptionsSerializeHandler(Utf8JsonWriter writer, SellalixMessageProcessorOptions? value)
    {
        // A null instance is written as the JSON literal null, with no object tokens.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        string? propValueUpstreamUrl = value.UpstreamUrl;
        if (propValueUpstreamUrl != null)
        {
            writer.WriteString(PropName_UpstreamUrl, propValueUpstreamUrl);
        }

        // A zero Timeout is omitted. A duration such as 30 seconds is written through the
        // context's TimeSpan metadata.
        TimeSpan propValueTimeout = value.Timeout;
        if (propValueTimeout != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_Timeout);
            JsonSerializer.Serialize(writer, propValueTimeout, TimeSpan);
        }

        // A MaxBatchSize of 0 is left out, while 100 is written as the number 100.
        int propValueMaxBatchSize = value.MaxBatchSize;
        if (propValueMaxBatchSize != default(int))
        {
            writer.WriteNumber(PropName_MaxBatchSize, propValueMaxBatchSize);
        }

        // UploadInterval and the retention period below each follow the TimeSpan rule
        // independently.
        TimeSpan propValueUploadInterval = value.UploadInterval;
        if (propValueUploadInterval != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_UploadInterval);
            JsonSerializer.Serialize(writer, propValueUploadInterval, TimeSpan);
        }

        TimeSpan propValueApiFailureRecordRetentionPeriod = value.ApiFailureRecordRetentionPeriod;
        if (propValueApiFailureRecordRetentionPeriod != default(TimeSpan))
        {
            writer.WritePropertyName(PropName_ApiFailureRecordRetentionPeriod);
            JsonSerializer.Serialize(writer, propValueApiFailureRecordRetentionPeriod, TimeSpan);
        }

        // Closes the object; as in the loopback writer, no early return follows the start token.
        writer.WriteEndObject();
    }
    /// <summary>
    /// Uses the same caching pattern for NTP time provider options: the first read resolves the
    /// metadata from Options, and the result is kept in the backing field for later reads.
    /// </summary>
    public JsonTypeInfo<SellalixNtpTimeProviderOptions> SellalixNtpTimeProviderOptions
    {
        get => _SellalixNtpTimeProviderOptions ??= (JsonTypeInfo<SellalixNtpTimeProviderOptions>)Options.GetTypeInfo(typeof(SellalixNtpTimeProviderOptions));
    }
}

/*
 * Describes two options types, SellalixNtpTimeProviderOptions and SellalixPolicyServiceOptions, to
 * System.Text.Json, and writes them to JSON directly. Each Create_ method either accepts a type
 * info returned by TryGetTypeInfoForRuntimeCustomConverter or builds one from three parts: a
 * creator using the parameterless constructor, a property initializer that runs only when the
 * serializer asks for it, and a serialize handler. Either way, it then marks this context as the
 * originating resolver. Reading fills a fresh instance through the property setters listed in the
 * PropInit methods. Writing goes through the handlers, which leave out null references and default
 * numbers, booleans and TimeSpans. The public typed properties fetch these type infos once through
 * Options.GetTypeInfo and keep them in backing fields.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using DraraRel.Configuration.Options;

namespace DraraRel.Configuration.Internal.Helpers;

internal partial class SellalixConfigurationJsonSerializerContext: System.Text.Json.Serialization.JsonSerializerContext, System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
    /// <summary>
    /// Returns metadata bound to the given options. When TryGetTypeInfoForRuntimeCustomConverter
    /// succeeds, its out value is used as it is and none of the object metadata below is built, so
    /// the property list and serialize handler do not apply to that type info.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions> Create_SellalixNtpTimeProviderOptions(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions> jsonTypeInfo))
        {
            global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions>
            {
                // No parameterized constructor is registered, so reading JSON first creates an
                // empty instance here and then assigns each property found in the input through
                // the setters from SellalixNtpTimeProviderOptionsPropInit.
                ObjectCreator = static () => new global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => SellalixNtpTimeProviderOptionsPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Type.EmptyTypes, null),
                SerializeHandler = SellalixNtpTimeProviderOptionsSerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions>(options, objectInfo);
            // Null means the type sets no number handling of its own, so whatever the options
            // specify for numbers applies to Port.
            jsonTypeInfo.NumberHandling = null;
        }

        // Set on both branches, so a type info that came from a runtime converter is also
        // attributed to this context.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    /// <summary>
    /// Produces exactly four entries, and their order in the array is the order the properties
    /// appear in the metadata. Adding a property to the options type means growing the array and
    /// adding a matching block here and in the serialize handler.
    /// </summary>
    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] SellalixNtpTimeProviderOptionsPropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];

        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions)obj).ServerAddress,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions)obj).ServerAddress = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ServerAddress",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions).GetProperty("ServerAddress", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Type.EmptyTypes, null),
        };
        // Converter is null in each block, so the converter for the property type is taken from
        // the options at creation time.
        properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
        // ServerAddress is marked as a non-nullable reference for both reading and writing. These
        // flags only matter when the options ask the serializer to respect nullable annotations;
        // then a JSON null for this property is rejected.
        properties[0].IsGetNullable = false;
        properties[0].IsSetNullable = false;

        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions)obj).Port,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions)obj).Port = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Port",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions).GetProperty("Port", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Type.EmptyTypes, null),
        };
        // Port is an int, a value type, so no nullability flags are set for it.
        properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info1);

        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.TimeSpan> info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.TimeSpan>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions)obj).Timeout,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions)obj).Timeout = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Timeout",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions).GetProperty("Timeout", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.TimeSpan), global::System.Type.EmptyTypes, null),
        };
        // Timeout and UpdateInterval are TimeSpan values; with no converter given, they use
        // whatever TimeSpan converter the options resolve.
        properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.TimeSpan>(options, info2);

        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.TimeSpan> info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.TimeSpan>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions)obj).UpdateInterval,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions)obj).UpdateInterval = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "UpdateInterval",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions).GetProperty("UpdateInterval", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.TimeSpan), global::System.Type.EmptyTypes, null),
        };
        properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.TimeSpan>(options, info3);

        return properties;
    }

    /// <summary>
    /// Writes the object without reflection. A null instance becomes a JSON null; otherwise
    /// properties appear in the fixed order ServerAddress, Port, Timeout, UpdateInterval, and only
    /// those holding a non-default value are written.
    /// </summary>
    private void SellalixNtpTimeProviderOptionsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        // The type pattern fails for null, so a null ServerAddress is left out entirely instead of
        // being written as a JSON null.
        if (value.ServerAddress is string valueServerAddress)
        {
            writer.WriteString(PropName_ServerAddress, valueServerAddress);
        }

        int valuePort = value.Port;
        // Compares against default(int), so 0 is skipped. For example, Port 123 writes "Port":123,
        // while Port 0 writes no key at all, and reading that JSON back leaves Port as the
        // constructor set it.
        if (!global::System.Collections.Generic.EqualityComparer<int>.Default.Equals(default, valuePort))
        {
            writer.WriteNumber(PropName_Port, valuePort);
        }

        global::System.TimeSpan valueTimeout = value.Timeout;
        // TimeSpan.Zero is the default and is omitted. Any other span, including a negative one,
        // is written.
        if (!global::System.Collections.Generic.EqualityComparer<global::System.TimeSpan>.Default.Equals(default, valueTimeout))
        {
            // The name is written on its own because the value goes through
            // JsonSerializer.Serialize with the context's TimeSpan type info, which writes only a
            // value.
            writer.WritePropertyName(PropName_Timeout);
            global::System.Text.Json.JsonSerializer.Serialize(writer, valueTimeout, TimeSpan);
        }

        global::System.TimeSpan valueUpdateInterval = value.UpdateInterval;
        // Same zero test as Timeout, so an UpdateInterval of zero is absent from the output.
        if (!global::System.Collections.Generic.EqualityComparer<global::System.TimeSpan>.Default.Equals(default, valueUpdateInterval))
        {
            writer.WritePropertyName(PropName_UpdateInterval);
            global::System.Text.Json.JsonSerializer.Serialize(writer, valueUpdateInterval, TimeSpan);
        }

        // Every path after WriteStartObject reaches this call, so the writer is left balanced.
        writer.WriteEndObject();
    }

    /// <summary>
    /// The first access asks Options.GetTypeInfo, which resolves through this context, and caches
    /// the result in the backing field. Later reads return the cached instance. The cast is needed
    /// because GetTypeInfo returns the non-generic JsonTypeInfo.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions> SellalixPolicyServiceOptions
    {
        get => _SellalixPolicyServiceOptions ??= (System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions>)Options.GetTypeInfo(typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions));
    }
    /// <summary>
    /// Follows the same steps as Create_SellalixNtpTimeProviderOptions: a type info from a runtime
    /// converter is taken unchanged. Otherwise object metadata is built here, and in both cases
    /// this context is set as the originating resolver.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions> Create_SellalixPolicyServiceOptions(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions> jsonTypeInfo))
        {
            global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions>
            {
                // Reading creates an empty SellalixPolicyServiceOptions and then assigns each
                // property present in the JSON; properties missing from the input keep their
                // constructed values.
                ObjectCreator = static () => new global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => SellalixPolicyServiceOptionsPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Type.EmptyTypes, null),
                SerializeHandler = SellalixPolicyServiceOptionsSerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions>(options, objectInfo);
            // No type-level number handling, so the options' setting governs any numbers inside
            // this object.
            jsonTypeInfo.NumberHandling = null;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] SellalixPolicyServiceOptionsPropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        // Four entries: Servers, AllowHttp3Communication, HostnameDnsRefreshInterval and
        // UseRoundRobinLoadBalancing, in that order.
        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];

        // Servers is declared as IReadOnlyCollection<Uri>. Reading never adds to an existing
        // collection; the setter replaces it with whatever the converter resolved from the options
        // produces.
        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>> info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions)obj).Servers,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions)obj).Servers = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Servers",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions).GetProperty("Servers", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>), global::System.Type.EmptyTypes, null),
        };
        properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>>(options, info0);
        // Servers is marked non-nullable both ways. When the options respect nullable annotations,
        // a JSON null for Servers is rejected.
        properties[0].IsGetNullable = false;
        properties[0].IsSetNullable = false;

        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool> info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions)obj).AllowHttp3Communication,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions)obj).AllowHttp3Communication = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "AllowHttp3Communication",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions).GetProperty("AllowHttp3Communication", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Type.EmptyTypes, null),
        };
        // Booleans need no nullability flags; a JSON true or false is assigned directly.
        properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info1);

        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.TimeSpan> info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.TimeSpan>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions)obj).HostnameDnsRefreshInterval,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions)obj).HostnameDnsRefreshInterval = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "HostnameDnsRefreshInterval",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions).GetProperty("HostnameDnsRefreshInterval", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.TimeSpan), global::System.Type.EmptyTypes, null),
        };
        // HostnameDnsRefreshInterval uses the TimeSpan converter resolved from the options, the
        // same as the two spans of the NTP options.
        properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.TimeSpan>(options, info2);

        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool> info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions),
            Converter = null,
            Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions)obj).UseRoundRobinLoadBalancing,
            Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions)obj).UseRoundRobinLoadBalancing = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "UseRoundRobinLoadBalancing",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions).GetProperty("UseRoundRobinLoadBalancing", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Type.EmptyTypes, null),
        };
        // The last slot is filled here, so all four entries are set before the array is returned.
        properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info3);

        return properties;
    }

    /// <summary>
    /// Writes a JSON null for a null instance; otherwise writes an object in the order Servers,
    /// AllowHttp3Communication, HostnameDnsRefreshInterval, UseRoundRobinLoadBalancing, omitting
    /// defaults.
    /// </summary>
    private void SellalixPolicyServiceOptionsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        // The pattern match skips a null Servers. A non-null collection, including an empty one,
        // is written by IReadOnlyCollectionUriSerializeHandler right after its property name; an
        // empty collection still produces the key.
        if (value.Servers is global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri> valueServers)
        {
            writer.WritePropertyName(PropName_Servers);
            IReadOnlyCollectionUriSerializeHandler(writer, valueServers);
        }

        bool valueAllowHttp3Communication = value.AllowHttp3Communication;
        // false equals default(bool), so only true is written. For example,
        // AllowHttp3Communication true gives "AllowHttp3Communication":true, while false leaves
        // the key out.
        if (!global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(default, valueAllowHttp3Communication))
        {
            writer.WriteBoolean(PropName_AllowHttp3Communication, valueAllowHttp3Communication);
        }

        global::System.TimeSpan valueHostnameDnsRefreshInterval = value.HostnameDnsRefreshInterval;
        // A zero refresh interval is omitted. A non-zero one is written as a name followed by a
        // value from the context's TimeSpan type info.
        if (!global::System.Collections.Generic.EqualityComparer<global::System.TimeSpan>.Default.Equals(default, valueHostnameDnsRefreshInterval))
        {
            writer.WritePropertyName(PropName_HostnameDnsRefreshInterval);
            global::System.Text.Json.JsonSerializer.Serialize(writer, valueHostnameDnsRefreshInterval, TimeSpan);
        }

        bool valueUseRoundRobinLoadBalancing = value.UseRoundRobinLoadBalancing;
        // Like AllowHttp3Communication, this flag appears in the output only when true.
        if (!global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(default, valueUseRoundRobinLoadBalancing))
        {
            writer.WriteBoolean(PropName_UseRoundRobinLoadBalancing, valueUseRoundRobinLoadBalancing);
        }

        // Closes the object opened above; no path returns between the start and end calls.
        writer.WriteEndObject();
    }

    /// <summary>
    /// Caches the type info for SellalixQueryProcessorOptions in its backing field after the first
    /// lookup through Options.GetTypeInfo, the same as the other typed properties.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixQueryProcessorOptions> SellalixQueryProcessorOptions
    {
        get => _SellalixQueryProcessorOptions ??= (System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixQueryProcessorOptions>)Options.GetTypeInfo(typeof(global::DraraRel.Configuration.Options.SellalixQueryProcessorOptions));
    }
}

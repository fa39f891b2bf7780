/*
 * Supplies System.Text.Json read and write metadata for the diagnostics, filtering,
 * filtering-technology and IPC option types, and cached metadata accessors for the filtering,
 * filtering-technology, IPC and local-domains types. A public accessor asks Options.GetTypeInfo
 * once and keeps the result. For the filtering, filtering-technology and IPC types, the Create_
 * method then either adopts a runtime custom converter or builds object metadata from three parts:
 * a parameterless-constructor lambda and a property list from the matching PropInit, both used
 * when reading, and a hand-written SerializeHandler used when writing. The write handlers omit
 * members that hold their omitted value (null strings, zero numbers and TimeSpans, false booleans,
 * Loopback proxy method), so a reader gets back whatever the constructor sets for those members.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Options;
namespace DraraRel.Configuration.Internal.Helpers
{
    internal partial class SellalixConfigurationJsonSerializerContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes a diagnostics options object field by field without reflection. A null instance
        /// becomes a bare JSON null rather than an empty object. Each member is skipped when it
        /// holds its default value, and keys appear in the order of the blocks below. For example,
        /// DownloadRetries = 0 produces no key, while 3 produces "DownloadRetries": 3.
        /// </summary>
        private void SellalixDiagnosticsOptionsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DraraRel.Configuration.Options.SellalixDiagnosticsOptions? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            
            writer.WriteStartObject();
            string? valueDownloadUrl = value.DownloadUrl;
            // Only null is omitted here, so an empty DownloadUrl is still written as
            // "DownloadUrl": "".
            if (valueDownloadUrl != null)
            {
                writer.WriteString(PropName_DownloadUrl, valueDownloadUrl);
            }

            global::System.TimeSpan valueUpdateInterval = value.UpdateInterval;
            // TimeSpan's default is TimeSpan.Zero, so a zero interval is left out. Any other value
            // goes through the context's TimeSpan metadata, so it is written in the same form the
            // reader accepts, e.g. five minutes as "00:05:00".
            if (!global::System.Collections.Generic.EqualityComparer<global::System.TimeSpan>.Default.Equals(default, valueUpdateInterval))
            {
                writer.WritePropertyName(PropName_UpdateInterval);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueUpdateInterval, TimeSpan);
            }

            int valueDownloadRetries = value.DownloadRetries;
            // The comparison is against 0 only, so negative retry counts are still written.
            if (!global::System.Collections.Generic.EqualityComparer<int>.Default.Equals(default, valueDownloadRetries))
            {
                writer.WriteNumber(PropName_DownloadRetries, valueDownloadRetries);
            }

            string? valueScriptFileName = value.ScriptFileName;
            if (valueScriptFileName != null)
            {
                writer.WriteString(PropName_ScriptFileName, valueScriptFileName);
            }

            string? valueDiagnosticsZipFileName = value.DiagnosticsZipFileName;
            if (valueDiagnosticsZipFileName != null)
            {
                writer.WriteString(PropName_DiagnosticsZipFileName, valueDiagnosticsZipFileName);
            }

            string? valueScriptDownloadUrlBase = value.ScriptDownloadUrlBase;
            if (valueScriptDownloadUrlBase != null)
            {
                writer.WriteString(PropName_ScriptDownloadUrlBase, valueScriptDownloadUrlBase);
            }

            string? valueDiagnosticsDirectory = value.DiagnosticsDirectory;
            if (valueDiagnosticsDirectory != null)
            {
                writer.WriteString(PropName_DiagnosticsDirectory, valueDiagnosticsDirectory);
            }

            // If every member is at its default, the output is just {}.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Lazy cache: the first read resolves the metadata through Options.GetTypeInfo, and later
        /// reads return the stored instance. The cast expects the resolver to hand back metadata
        /// typed for SellalixFilteringOptions.
        /// </summary>
        public JsonTypeInfo<SellalixFilteringOptions> SellalixFilteringOptions
        {
            get => _SellalixFilteringOptions ??= (JsonTypeInfo<SellalixFilteringOptions>)Options.GetTypeInfo(typeof(global::DraraRel.Configuration.Options.SellalixFilteringOptions));
        }

        /// <summary>
        /// Runs when the resolver is asked for SellalixFilteringOptions. It either reuses a
        /// converter registered on the options or describes the type as a plain object.
        /// </summary>
        private JsonTypeInfo<SellalixFilteringOptions> Create_SellalixFilteringOptions(JsonSerializerOptions options)
        {
            // When the options carry a custom converter for this type, that converter's metadata
            // is used and the object description below is never built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<SellalixFilteringOptions>(options, out JsonTypeInfo<SellalixFilteringOptions> jsonTypeInfo))
            {
                // Reading creates the instance with the parameterless constructor, then fills it
                // through the property list, which is built lazily from
                // SellalixFilteringOptionsPropInit. Writing bypasses that list and calls
                // SellalixFilteringOptionsSerializeHandler.
                JsonObjectInfoValues<SellalixFilteringOptions> objectInfo = new JsonObjectInfoValues<SellalixFilteringOptions>
                {
                    ObjectCreator = static () => new global::DraraRel.Configuration.Options.SellalixFilteringOptions(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => SellalixFilteringOptionsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixFilteringOptions).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = SellalixFilteringOptionsSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<SellalixFilteringOptions>(options, objectInfo);
                // Null means no type-level override, so the options-level NumberHandling applies;
                // in this context that is AllowReadingFromString.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both branches, so even converter-backed metadata records this context as the
            // resolver it came from.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Builds the property descriptions used when reading. Each entry pairs a CLR property name
        /// with a typed getter and setter. The array length must equal the number of entries
        /// filled, here 2.
        /// </summary>
        private static JsonPropertyInfo[] SellalixFilteringOptionsPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[2];
            // JsonPropertyName is null, so the JSON key is the CLR name "IsEnabled", subject to
            // any naming policy on the options.
            JsonPropertyInfoValues<bool> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixFilteringOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixFilteringOptions)obj).IsEnabled,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixFilteringOptions)obj).IsEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsEnabled",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixFilteringOptions).GetProperty("IsEnabled", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Same shape as IsEnabled. A JSON object may carry either key, both or neither; a
            // missing key leaves the constructor's value in place.
            JsonPropertyInfoValues<bool> info1 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixFilteringOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixFilteringOptions)obj).ClearRegistryOnUninstall,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixFilteringOptions)obj).ClearRegistryOnUninstall = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ClearRegistryOnUninstall",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixFilteringOptions).GetProperty("ClearRegistryOnUninstall", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            return properties;
        }

        /// <summary>
        /// Writes only true booleans. For example, { IsEnabled = false, ClearRegistryOnUninstall =
        /// true } produces just "ClearRegistryOnUninstall": true. A reader then gets IsEnabled from
        /// the constructor, not from the JSON.
        /// </summary>
        private void SellalixFilteringOptionsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DraraRel.Configuration.Options.SellalixFilteringOptions? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            bool valueIsEnabled = value.IsEnabled;
            if (!global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(default, valueIsEnabled))
            {
                writer.WriteBoolean(PropName_IsEnabled, valueIsEnabled);
            }

            bool valueClearRegistryOnUninstall = value.ClearRegistryOnUninstall;
            if (!global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(default, valueClearRegistryOnUninstall))
            {
                writer.WriteBoolean(PropName_ClearRegistryOnUninstall, valueClearRegistryOnUninstall);
            }

            writer.WriteEndObject();
        }

        /// <summary>
        /// Same lazy cache pattern as the filtering accessor, keyed on
        /// SellalixFilteringTechnologyOptions.
        /// </summary>
        public JsonTypeInfo<SellalixFilteringTechnologyOptions> SellalixFilteringTechnologyOptions
        {
            get => _SellalixFilteringTechnologyOptions ??= (JsonTypeInfo<SellalixFilteringTechnologyOptions>)Options.GetTypeInfo(typeof(global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions));
        }

        /// <summary>
        /// Follows the same converter-or-object path as Create_SellalixFilteringOptions, with
        /// SellalixFilteringTechnologyOptionsSerializeHandler as the write path.
        /// </summary>
        private JsonTypeInfo<SellalixFilteringTechnologyOptions> Create_SellalixFilteringTechnologyOptions(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<SellalixFilteringTechnologyOptions>(options, out JsonTypeInfo<SellalixFilteringTechnologyOptions> jsonTypeInfo))
            {
                JsonObjectInfoValues<SellalixFilteringTechnologyOptions> objectInfo = new JsonObjectInfoValues<SellalixFilteringTechnologyOptions>
                {
                    ObjectCreator = static () => new global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => SellalixFilteringTechnologyOptionsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = SellalixFilteringTechnologyOptionsSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<SellalixFilteringTechnologyOptions>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Holds a single entry. Converter is null, so the enum is read with whatever converter the
        /// options supply; with UseStringEnumConverter set on this context, that converter reads
        /// enum names.
        /// </summary>
        private static JsonPropertyInfo[] SellalixFilteringTechnologyOptionsPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[1];
            // ProxyMethod is an enum, so the typed getter and setter move it without boxing to the
            // underlying integer.
            JsonPropertyInfoValues<global::DraraRel.Configuration.Enums.ProxyMethod> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions)obj).ProxyMethod,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions)obj).ProxyMethod = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ProxyMethod",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions).GetProperty("ProxyMethod", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, typeof(global::DraraRel.Configuration.Enums.ProxyMethod), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            return properties;
        }

        /// <summary>
        /// Emits at most one key. An instance whose ProxyMethod is Loopback comes out as {}.
        /// </summary>
        private void SellalixFilteringTechnologyOptionsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            global::DraraRel.Configuration.Enums.ProxyMethod valueProxyMethod = value.ProxyMethod;
            // The comparison is against ProxyMethod.Loopback rather than default, so Loopback is
            // the value left out of the output. Every other member is written.
            if (!global::System.Collections.Generic.EqualityComparer<global::DraraRel.Configuration.Enums.ProxyMethod>.Default.Equals(global::DraraRel.Configuration.Enums.ProxyMethod.Loopback, valueProxyMethod))
            {
                writer.WritePropertyName(PropName_ProxyMethod);
                // Going through the context's ProxyMethod metadata applies the string enum
                // converter, so the value appears by name, not as a number.
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueProxyMethod, ProxyMethod);
            }

            writer.WriteEndObject();
        }

        /// <summary>
        /// Same lazy cache pattern, keyed on SellalixIpcOptions.
        /// </summary>
        public JsonTypeInfo<SellalixIpcOptions> SellalixIpcOptions
        {
            get => _SellalixIpcOptions ??= (JsonTypeInfo<SellalixIpcOptions>)Options.GetTypeInfo(typeof(global::DraraRel.Configuration.Options.SellalixIpcOptions));
        }

        /// <summary>
        /// Same converter-or-object path as the other Create_ methods, with
        /// SellalixIpcOptionsSerializeHandler as the write path.
        /// </summary>
        private JsonTypeInfo<SellalixIpcOptions> Create_SellalixIpcOptions(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<SellalixIpcOptions>(options, out JsonTypeInfo<SellalixIpcOptions> jsonTypeInfo))
            {
                JsonObjectInfoValues<SellalixIpcOptions> objectInfo = new JsonObjectInfoValues<SellalixIpcOptions>
                {
                    ObjectCreator = static () => new global::DraraRel.Configuration.Options.SellalixIpcOptions(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => SellalixIpcOptionsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixIpcOptions).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = SellalixIpcOptionsSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<SellalixIpcOptions>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Describes two properties, a TimeSpan timeout and a string pipe name, in that order.
        /// </summary>
        private static JsonPropertyInfo[] SellalixIpcOptionsPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[2];
            JsonPropertyInfoValues<global::System.TimeSpan> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixIpcOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixIpcOptions)obj).ResponseTimeout,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixIpcOptions)obj).ResponseTimeout = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ResponseTimeout",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixIpcOptions).GetProperty("ResponseTimeout", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, typeof(global::System.TimeSpan), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            // The setter uses the null-forgiving operator, so a JSON null can still be stored into
            // NamedPipeName even though the property is declared as a non-nullable string.
            JsonPropertyInfoValues<string?> info1 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixIpcOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixIpcOptions)obj).NamedPipeName,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixIpcOptions)obj).NamedPipeName = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "NamedPipeName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixIpcOptions).GetProperty("NamedPipeName", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
            // These flags mark NamedPipeName as non-nullable for both getting and setting. When
            // RespectNullableAnnotations is enabled on the options, the serializer rejects null
            // for this property on write and read. Without that setting, the flags do nothing.
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            return properties;
        }

        /// <summary>
        /// Writes a null instance as JSON null and otherwise an object with at most two keys.
        /// </summary>
        private void SellalixIpcOptionsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DraraRel.Configuration.Options.SellalixIpcOptions? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            global::System.TimeSpan valueResponseTimeout = value.ResponseTimeout;
            // A zero ResponseTimeout is left out, so on reading the property keeps the
            // constructor's value. A non-zero timeout is written through the context's TimeSpan
            // metadata.
            if (!global::System.Collections.Generic.EqualityComparer<global::System.TimeSpan>.Default.Equals(default, valueResponseTimeout))
            {
                writer.WritePropertyName(PropName_ResponseTimeout);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueResponseTimeout, TimeSpan);
            }

            string? valueNamedPipeName = value.NamedPipeName;
            // A null NamedPipeName is skipped despite the non-nullable declaration. An empty
            // string is still written.
            if (valueNamedPipeName != null)
            {
                writer.WriteString(PropName_NamedPipeName, valueNamedPipeName);
            }

            writer.WriteEndObject();
        }

        /// <summary>
        /// Lazy cache for the local-domains metadata. The first read goes through
        /// Options.GetTypeInfo, and later reads reuse the stored instance.
        /// </summary>
        public JsonTypeInfo<SellalixLocalDomainsOptions> SellalixLocalDomainsOptions
        {
            get => _SellalixLocalDomainsOptions ??= (JsonTypeInfo<SellalixLocalDomainsOptions>)Options.GetTypeInfo(typeof(global::DraraRel.Configuration.Options.SellalixLocalDomainsOptions));
        }
    }
}

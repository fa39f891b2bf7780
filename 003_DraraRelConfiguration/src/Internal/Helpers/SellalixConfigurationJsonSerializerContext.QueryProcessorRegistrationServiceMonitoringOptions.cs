/*
 * Converts three options types to JSON: a SellalixQueryProcessorOptions writer, full metadata plus
 * a writer for SellalixRegistrationOptions, and metadata for SellalixServiceMonitoringOptions.
 * Each public JsonTypeInfo property caches what Options.GetTypeInfo returns for its type in a
 * backing field. Each Create_ method builds object metadata for a given JsonSerializerOptions,
 * unless a runtime custom converter already supplies it. That metadata wires in a constructor, a
 * lazy property-list initializer used for reading and binding, and a SerializeHandler that writes
 * objects directly. The handlers share one rule: a member is left out when its value is null, and
 * for IsRegistered when it is false, so the output holds only set values.
 */
#pragma warning disable CS0162 // Unreachable code

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace DraraRel.Configuration.Internal.Helpers
{
    /// Source-generated JSON serializer context for DraraRel.Configuration options types.
    internal partial class SellalixConfigurationJsonSerializerContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Silences the IL3050 dynamic-code analysis warning for this handler only, so
        /// ahead-of-time analysis does not report it; the method's behaviour is unaffected.
        /// </summary>
        [UnconditionalSuppressMessage("AotAnalysis", "IL3050:RequiresDynamicCode", Justification = "Workaround for https://github.com/dotnet/linker/issues/2715.")]
        private void SellalixQueryProcessorOptionsSerializeHandler(Utf8JsonWriter writer, global::DraraRel.Configuration.Options.SellalixQueryProcessorOptions? value)
        {
            // A null options object becomes the JSON literal null, not an empty object; returning
            // before WriteStartObject keeps the writer's start/end nesting balanced.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Everything between here and WriteEndObject becomes members of one object, in the
            // order the statements appear; moving a block changes the member order in the output.
            writer.WriteStartObject();

            // Each property is read once into a local, so its getter runs once per write. A null
            // string is skipped entirely, not written as null, so an options object with only
            // PingDnsDomain set produces an object holding that one member.
            var __value_StandardServerIPv4Primary = value.StandardServerIPv4Primary;
            if (__value_StandardServerIPv4Primary != null)
            {
                writer.WriteString(PropName_StandardServerIPv4Primary, __value_StandardServerIPv4Primary);
            }

            var __value_StandardServerIPv4Secondary = value.StandardServerIPv4Secondary;
            if (__value_StandardServerIPv4Secondary != null)
            {
                writer.WriteString(PropName_StandardServerIPv4Secondary, __value_StandardServerIPv4Secondary);
            }

            var __value_StandardServerIPv6Primary = value.StandardServerIPv6Primary;
            if (__value_StandardServerIPv6Primary != null)
            {
                writer.WriteString(PropName_StandardServerIPv6Primary, __value_StandardServerIPv6Primary);
            }

            var __value_StandardServerIPv6Secondary = value.StandardServerIPv6Secondary;
            if (__value_StandardServerIPv6Secondary != null)
            {
                writer.WriteString(PropName_StandardServerIPv6Secondary, __value_StandardServerIPv6Secondary);
            }

            // The TLS hostname and address strings follow the same rule: each is written under its
            // PropName_ name only when non-null, and primary comes before secondary for each
            // address family.
            var __value_TlsServerIPv4PrimaryHostname = value.TlsServerIPv4PrimaryHostname;
            if (__value_TlsServerIPv4PrimaryHostname != null)
            {
                writer.WriteString(PropName_TlsServerIPv4PrimaryHostname, __value_TlsServerIPv4PrimaryHostname);
            }

            var __value_TlsServerIPv4Primary = value.TlsServerIPv4Primary;
            if (__value_TlsServerIPv4Primary != null)
            {
                writer.WriteString(PropName_TlsServerIPv4Primary, __value_TlsServerIPv4Primary);
            }

            var __value_TlsServerIPv4SecondaryHostname = value.TlsServerIPv4SecondaryHostname;
            if (__value_TlsServerIPv4SecondaryHostname != null)
            {
                writer.WriteString(PropName_TlsServerIPv4SecondaryHostname, __value_TlsServerIPv4SecondaryHostname);
            }

            var __value_TlsServerIPv4Secondary = value.TlsServerIPv4Secondary;
            if (__value_TlsServerIPv4Secondary != null)
            {
                writer.WriteString(PropName_TlsServerIPv4Secondary, __value_TlsServerIPv4Secondary);
            }

            var __value_TlsServerIPv6PrimaryHostname = value.TlsServerIPv6PrimaryHostname;
            if (__value_TlsServerIPv6PrimaryHostname != null)
            {
                writer.WriteString(PropName_TlsServerIPv6PrimaryHostname, __value_TlsServerIPv6PrimaryHostname);
            }

            var __value_TlsServerIPv6Primary = value.TlsServerIPv6Primary;
            if (__value_TlsServerIPv6Primary != null)
            {
                writer.WriteString(PropName_TlsServerIPv6Primary, __value_TlsServerIPv6Primary);
            }

            var __value_TlsServerIPv6SecondaryHostname = value.TlsServerIPv6SecondaryHostname;
            if (__value_TlsServerIPv6SecondaryHostname != null)
            {
                writer.WriteString(PropName_TlsServerIPv6SecondaryHostname, __value_TlsServerIPv6SecondaryHostname);
            }

            var __value_TlsServerIPv6Secondary = value.TlsServerIPv6Secondary;
            if (__value_TlsServerIPv6Secondary != null)
            {
                writer.WriteString(PropName_TlsServerIPv6Secondary, __value_TlsServerIPv6Secondary);
            }

            // The three DNS domain strings close the object under the same null-skip rule; an
            // all-null options object produces an empty object.
            var __value_PingDnsDomain = value.PingDnsDomain;
            if (__value_PingDnsDomain != null)
            {
                writer.WriteString(PropName_PingDnsDomain, __value_PingDnsDomain);
            }

            var __value_UnknownDnsDomain = value.UnknownDnsDomain;
            if (__value_UnknownDnsDomain != null)
            {
                writer.WriteString(PropName_UnknownDnsDomain, __value_UnknownDnsDomain);
            }

            var __value_ErrorDnsDomain = value.ErrorDnsDomain;
            if (__value_ErrorDnsDomain != null)
            {
                writer.WriteString(PropName_ErrorDnsDomain, __value_ErrorDnsDomain);
            }

            // Closes the object opened by WriteStartObject; every non-null path must reach this
            // call or the writer is left inside an unfinished object.
            writer.WriteEndObject();
        }

        /// Defines the source generated JSON serialization contract metadata for a given type.
        public JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixRegistrationOptions> SellalixRegistrationOptions
        {
            // The ??= caches the first result in the backing field, so later reads skip the
            // GetTypeInfo lookup. The cast assumes the lookup returns the generic JsonTypeInfo for
            // exactly this type; any other result throws InvalidCastException.
            get => _SellalixRegistrationOptions ??= (JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixRegistrationOptions>)Options.GetTypeInfo(typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions));
        }

        /// <summary>
        /// Builds the contract for SellalixRegistrationOptions under the given options; the
        /// returned object describes how to create, read and write instances.
        /// </summary>
        private JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixRegistrationOptions> Create_SellalixRegistrationOptions(JsonSerializerOptions options)
        {
            // When the runtime-converter check returns true, its jsonTypeInfo is used as is and
            // none of the object metadata below is built. Only the false case builds it here.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DraraRel.Configuration.Options.SellalixRegistrationOptions>(options, out JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixRegistrationOptions> jsonTypeInfo))
            {
                // The parameterless constructor supplies new instances for deserialization. The
                // property initializer is a non-static lambda because it captures options; it runs
                // only when the property list is needed. SerializeHandler points at the direct
                // writer below.
                JsonObjectInfoValues<global::DraraRel.Configuration.Options.SellalixRegistrationOptions> objectInfo = new()
                {
                    ObjectCreator = static () => new global::DraraRel.Configuration.Options.SellalixRegistrationOptions(),
                    PropertyMetadataInitializer = _ => SellalixRegistrationOptionsPropInit(options),
                    ConstructorAttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = SellalixRegistrationOptionsSerializeHandler
                };

                // Turns the collected values into a JsonTypeInfo bound to these options; the
                // constructor-attribute factory is kept for when attributes on the constructor are
                // requested.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // A null NumberHandling sets no per-type override, so number handling falls back
                // to what the JsonSerializerOptions specify.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both paths, including the converter path, so the metadata records this
            // context as the resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static JsonPropertyInfo[] SellalixRegistrationOptionsPropInit(JsonSerializerOptions options)
        {
            // The length must equal the number of properties described below; the indices 0 to 6
            // are filled in declaration order, so adding a property means growing the array and
            // giving it the next index.
            var properties = new JsonPropertyInfo[7];

            // Property: SiteKey
            var info0 = new JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).SiteKey,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).SiteKey = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SiteKey",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions).GetProperty("SiteKey", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // SiteKey is declared as string? but created as CreatePropertyInfo<string>, since a
            // nullable reference type has no separate runtime type.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);

            // Property: ClientId
            var info1 = new JsonPropertyInfoValues<global::System.Guid?>
            {
                // ClientId is a Nullable<Guid>, so both the metadata and the writer treat a
                // missing value as null rather than Guid.Empty.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).ClientId,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).ClientId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ClientId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions).GetProperty("ClientId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, returnType: typeof(global::System.Guid?), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // Registers ClientId at index 1 with the nullable Guid as its property type, which
            // accepts a JSON null on read.
            properties[1] = JsonMetadataServices.CreatePropertyInfo<global::System.Guid?>(options, info1);

            // Property: CustomHostname
            var info2 = new JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).CustomHostname,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).CustomHostname = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CustomHostname",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions).GetProperty("CustomHostname", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo<string>(options, info2);

            // Property: CustomTags
            var info3 = new JsonPropertyInfoValues<global::System.Collections.Generic.IReadOnlyCollection<string>?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).CustomTags,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).CustomTags = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CustomTags",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions).GetProperty("CustomTags", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, returnType: typeof(global::System.Collections.Generic.IReadOnlyCollection<string>), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // CustomTags is typed as IReadOnlyCollection<string>?; the reflection lookup above
            // matches its return type without the nullable marker because the runtime type is the
            // same.
            properties[3] = JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.IReadOnlyCollection<string>?>(options, info3);
            // Both flags mark CustomTags as non-nullable for getting and setting, so serializer
            // options that enforce nullable annotations reject a null value here when writing or
            // reading.
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            // Property: SiteId
            var info4 = new JsonPropertyInfoValues<long?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).SiteId,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).SiteId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SiteId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions).GetProperty("SiteId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, returnType: typeof(long?), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // SiteId is a Nullable<long>; an absent or null JSON value leaves it null rather than
            // zero.
            properties[4] = JsonMetadataServices.CreatePropertyInfo<long?>(options, info4);

            // Property: IsRegistered
            var info5 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).IsRegistered,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).IsRegistered = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "IsRegistered",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions).GetProperty("IsRegistered", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, returnType: typeof(bool), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // IsRegistered is a plain bool, so a JSON null cannot be stored in it.
            properties[5] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info5);

            // Property: DeviceId
            var info6 = new JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).DeviceId,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixRegistrationOptions)obj).DeviceId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DeviceId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions).GetProperty("DeviceId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo<string>(options, info6);

            // The array goes back to the initializer delegate set up in
            // Create_SellalixRegistrationOptions, which hands it to the serializer as the type's
            // property list.
            return properties;
        }

        /// <summary>
        /// Same IL3050 suppression as the other handler; this one also calls
        /// JsonSerializer.Serialize with JsonTypeInfo arguments.
        /// </summary>
        [UnconditionalSuppressMessage("AotAnalysis", "IL3050:RequiresDynamicCode", Justification = "Workaround for https://github.com/dotnet/linker/issues/2715.")]
        private void SellalixRegistrationOptionsSerializeHandler(Utf8JsonWriter writer, global::DraraRel.Configuration.Options.SellalixRegistrationOptions? value)
        {
            // A null object writes JSON null and returns before any start or end token, matching
            // the other handler.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            var __value_SiteKey = value.SiteKey;
            if (__value_SiteKey != null)
            {
                writer.WriteString(PropName_SiteKey, __value_SiteKey);
            }

            // The property pattern matches only when ClientId has a value, binding it as a Guid;
            // it is then written through the NullableGuid metadata, so a null ClientId produces no
            // member at all.
            if (value.ClientId is { } __value_ClientId)
            {
                writer.WritePropertyName(PropName_ClientId);
                JsonSerializer.Serialize(writer, __value_ClientId, NullableGuid);
            }

            var __value_CustomHostname = value.CustomHostname;
            if (__value_CustomHostname != null)
            {
                writer.WriteString(PropName_CustomHostname, __value_CustomHostname);
            }

            // Only a null collection is skipped; an empty one is still written, under its name, by
            // IReadOnlyCollectionStringSerializeHandler.
            var __value_CustomTags = value.CustomTags;
            if (__value_CustomTags != null)
            {
                // The property name must be written before the helper runs, because the helper
                // writes only the value that follows the name.
                writer.WritePropertyName(PropName_CustomTags);
                IReadOnlyCollectionStringSerializeHandler(writer, __value_CustomTags);
            }

            // Same pattern as ClientId: SiteId is written through NullableInt64 only when present.
            // For example, SiteId 42 writes a member holding 42, while null writes nothing.
            if (value.SiteId is { } __value_SiteId)
            {
                writer.WritePropertyName(PropName_SiteId);
                JsonSerializer.Serialize(writer, __value_SiteId, NullableInt64);
            }

            var __value_IsRegistered = value.IsRegistered;
            // IsRegistered is compared with default(bool), so it is written only when true. A
            // false value is left out, and reading such an object back leaves the property as the
            // parameterless constructor set it.
            if (!global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(default, __value_IsRegistered))
            {
                writer.WriteBoolean(PropName_IsRegistered, __value_IsRegistered);
            }

            // DeviceId is the last member written, and only when it is not null.
            var __value_DeviceId = value.DeviceId;
            if (__value_DeviceId != null)
            {
                writer.WriteString(PropName_DeviceId, __value_DeviceId);
            }

            // Ends the object begun at WriteStartObject; all the optional branches above rejoin
            // here.
            writer.WriteEndObject();
        }

        /// Defines the source generated JSON serialization contract metadata for a given type.
        public JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions> SellalixServiceMonitoringOptions
        {
            // Same lazy caching as the SellalixRegistrationOptions property, through its own
            // backing field and a cast to this type's generic JsonTypeInfo.
            get => _SellalixServiceMonitoringOptions ??= (JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions>)Options.GetTypeInfo(typeof(global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions));
        }

        /// <summary>
        /// Same shape as Create_SellalixRegistrationOptions, but uses the
        /// SellalixServiceMonitoringOptions constructor, property initializer and serialize
        /// handler.
        /// </summary>
        private JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions> Create_SellalixServiceMonitoringOptions(JsonSerializerOptions options)
        {
            // Returning true means the runtime custom converter supplies the metadata, so the
            // object description below is not built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions>(options, out JsonTypeInfo<global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions> jsonTypeInfo))
            {
                // The property initializer captures options and runs only when the property list
                // is needed; the handler gives the serializer a direct way to write instances.
                JsonObjectInfoValues<global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions> objectInfo = new()
                {
                    ObjectCreator = static () => new global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions(),
                    PropertyMetadataInitializer = _ => SellalixServiceMonitoringOptionsPropInit(options),
                    ConstructorAttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = SellalixServiceMonitoringOptionsSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // No per-type number handling override; the options' setting applies.
                jsonTypeInfo.NumberHandling = null;
            }

            // Recorded on both the converter and built paths so the metadata reports this context
            // as its originating resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}

#nullable disable annotations

#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0164 // Unreferenced label
#pragma warning disable CS0219 // Variable assigned but never used
#pragma warning disable CA1870
#pragma warning disable CA2252 // Preview features

namespace DraraRel.Configuration.Internal.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    internal partial class SellalixConfigurationJsonSerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        #region Helper methods and accessors used for reflection
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Microsoft.Extensions.Logging.LogLevel> Create_LogLevel(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Microsoft.Extensions.Logging.LogLevel>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Microsoft.Extensions.Logging.LogLevel> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.JsonConverter converter = ExpandConverter(typeof(global::Microsoft.Extensions.Logging.LogLevel), new global::System.Text.Json.Serialization.JsonStringEnumConverter<global::Microsoft.Extensions.Logging.LogLevel>(), options, true);
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::Microsoft.Extensions.Logging.LogLevel>(options, converter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>> Create_IReadOnlyCollectionUri(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>> objectInfo = new()
                {
                    ObjectCreator = null,
                    SerializeHandler = IReadOnlyCollectionUriSerializeHandler,
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>, global::System.Uri>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<string>> Create_IReadOnlyCollectionString(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.IReadOnlyCollection<string>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<string>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.IReadOnlyCollection<string>> objectInfo = new()
                {
                    ObjectCreator = null,
                    SerializeHandler = IReadOnlyCollectionStringSerializeHandler,
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IReadOnlyCollection<string>, string>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<ushort>> Create_IReadOnlyCollectionUInt16(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.IReadOnlyCollection<ushort>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<ushort>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.IReadOnlyCollection<ushort>> objectInfo = new()
                {
                    ObjectCreator = null,
                    SerializeHandler = IReadOnlyCollectionUInt16SerializeHandler,
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IReadOnlyCollection<ushort>, ushort>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> Create_Guid(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Guid>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> jsonTypeInfo))
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Guid>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GuidConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] SellalixVpnOptionsPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[7];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::DraraRel.Configuration.Enums.VpnSettingsStateMode>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).VpnSettingsStateMode,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).VpnSettingsStateMode = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "VpnSettingsStateMode",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions).GetProperty("VpnSettingsStateMode", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::DraraRel.Configuration.Enums.VpnSettingsStateMode), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(
                 options,
                 info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).VpnSettingsStateModeFriendlyName,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).VpnSettingsStateModeFriendlyName = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "VpnSettingsStateModeFriendlyName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions).GetProperty("VpnSettingsStateModeFriendlyName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(
                 options,
                 info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).IsEnabled,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).IsEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsEnabled",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions).GetProperty("IsEnabled", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(
                 options,
                 info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).ProviderName,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).ProviderName = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ProviderName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions).GetProperty("ProviderName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(
                 options,
                 info3);

            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::DraraRel.Configuration.Enums.TransportProtocol>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).TransportProtocol,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).TransportProtocol = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TransportProtocol",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions).GetProperty("TransportProtocol", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::DraraRel.Configuration.Enums.TransportProtocol), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(
                 options,
                 info4);

            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::DraraRel.Configuration.Enums.TransportProtocol?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).UserTransportProtocolOverride,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).UserTransportProtocolOverride = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "UserTransportProtocolOverride",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions).GetProperty("UserTransportProtocolOverride", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::DraraRel.Configuration.Enums.TransportProtocol?), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(
                 options,
                 info5);

            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions),
                Converter = null,
                Getter = static obj => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).AllowUserTransportOverride,
                Setter = static (obj, value) => ((global::DraraRel.Configuration.Options.SellalixVpnOptions)obj).AllowUserTransportOverride = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AllowUserTransportOverride",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions).GetProperty("AllowUserTransportOverride", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(
                 options,
                 info6);

            return properties;
        }

        private void SellalixVpnOptionsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DraraRel.Configuration.Options.SellalixVpnOptions value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            global::DraraRel.Configuration.Enums.VpnSettingsStateMode __vpnSettingsStateMode_value = value.VpnSettingsStateMode;
            if (!global::System.Collections.Generic.EqualityComparer<global::DraraRel.Configuration.Enums.VpnSettingsStateMode>.Default.Equals(global::DraraRel.Configuration.Enums.VpnSettingsStateMode.NotSet, __vpnSettingsStateMode_value))
            {
                writer.WritePropertyName(PropName_VpnSettingsStateMode);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __vpnSettingsStateMode_value, VpnSettingsStateMode);
            }

            string __vpnSettingsStateModeFriendlyName_value = value.VpnSettingsStateModeFriendlyName;
            if (__vpnSettingsStateModeFriendlyName_value is not null)
            {
                writer.WriteString(PropName_VpnSettingsStateModeFriendlyName, __vpnSettingsStateModeFriendlyName_value);
            }

            bool __isEnabled_value = value.IsEnabled;
            if (!global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(false, __isEnabled_value))
            {
                writer.WriteBoolean(PropName_IsEnabled, __isEnabled_value);
            }

            string __providerName_value = value.ProviderName;
            if (__providerName_value is not null)
            {
                writer.WriteString(PropName_ProviderName, __providerName_value);
            }

            global::DraraRel.Configuration.Enums.TransportProtocol __transportProtocol_value = value.TransportProtocol;
            if (!global::System.Collections.Generic.EqualityComparer<global::DraraRel.Configuration.Enums.TransportProtocol>.Default.Equals(global::DraraRel.Configuration.Enums.TransportProtocol.IKEv2, __transportProtocol_value))
            {
                writer.WritePropertyName(PropName_TransportProtocol);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __transportProtocol_value, TransportProtocol);
            }

            global::DraraRel.Configuration.Enums.TransportProtocol? __userTransportProtocolOverride_value = value.UserTransportProtocolOverride;
            if (__userTransportProtocolOverride_value.HasValue)
            {
                writer.WritePropertyName(PropName_UserTransportProtocolOverride);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __userTransportProtocolOverride_value, NullableTransportProtocol);
            }

            bool __allowUserTransportOverride_value = value.AllowUserTransportOverride;
            if (!global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(false, __allowUserTransportOverride_value))
            {
                writer.WriteBoolean(PropName_AllowUserTransportOverride, __allowUserTransportOverride_value);
            }

            writer.WriteEndObject();
        }
        #endregion

        /// <summary>Gets the cached JSON type info for this type.</summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Microsoft.Extensions.Logging.LogLevel> LogLevel
        {
            get => _LogLevel ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Microsoft.Extensions.Logging.LogLevel>)Options.GetTypeInfo(typeof(global::Microsoft.Extensions.Logging.LogLevel));
        }

        /// <summary>Gets the cached JSON type info for this type.</summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>> IReadOnlyCollectionUri
        {
            get => _IReadOnlyCollectionUri ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri>));
        }

        private void IReadOnlyCollectionUriSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri> value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            foreach (global::System.Uri element in value)
            {
                global::System.Text.Json.JsonSerializer.Serialize(writer, element, Uri);
            }

            writer.WriteEndArray();
        }

        /// <summary>Gets the cached JSON type info for this type.</summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<string>> IReadOnlyCollectionString
        {
            get => _IReadOnlyCollectionString ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<string>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.IReadOnlyCollection<string>));
        }

        private void IReadOnlyCollectionStringSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.IReadOnlyCollection<string> value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            foreach (string element in value)
            {
                writer.WriteStringValue(element);
            }

            writer.WriteEndArray();
        }

        /// <summary>Gets the cached JSON type info for this type.</summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<ushort>> IReadOnlyCollectionUInt16
        {
            get => _IReadOnlyCollectionUInt16 ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyCollection<ushort>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.IReadOnlyCollection<ushort>));
        }

        private void IReadOnlyCollectionUInt16SerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.IReadOnlyCollection<ushort> value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            foreach (ushort element in value)
            {
                writer.WriteNumberValue(element);
            }

            writer.WriteEndArray();
        }

        /// <summary>Gets the cached JSON type info for this type.</summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid> Guid
        {
            get => _Guid ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid>)Options.GetTypeInfo(typeof(global::System.Guid));
        }

        /// <summary>Gets the cached JSON type info for this type.</summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid?> NullableGuid
        {
            get => _NullableGuid ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Guid?>)Options.GetTypeInfo(typeof(global::System.Guid?));
        }
    }
}

#pragma warning restore CS0162
#pragma warning restore CS0164
#pragma warning restore CS0219
#pragma warning restore CA1870
#pragma warning restore CA2252
#nullable restore

/*
 * Copies values from an IConfiguration section onto a fixed set of options classes through
 * explicit per-property code. Configure registers a change-token source and a named configure
 * action. Whenever that options instance is built, the action calls BindCoreMain, which skips null
 * instances and empty sections, builds BinderOptions and picks the typed BindCore overload by
 * exact Type. Each typed overload checks the section's child keys against a lazily built key set,
 * then reads each key in turn. Text is converted through Parse helpers that wrap any failure with
 * the configuration path. List properties become new lists holding the old items followed by the
 * child values.
 */
namespace Microsoft.Extensions.Configuration.Binder.SourceGeneration
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Extensions.Configuration.Binder.SourceGeneration", "9.0.12.26613")]
    internal static class BinderExtensions
    {
        /// <summary>
        /// Shorthand for the four-argument overload. It binds the default-named instance of
        /// TOptions and passes no BinderOptions action, so GetBinderOptions yields null and unknown
        /// keys are never reported. Argument checks, registrations and the returned collection all
        /// come from the overload it calls.
        /// </summary>
        public static global::Microsoft.Extensions.DependencyInjection.IServiceCollection Configure<TOptions>(
            this global::Microsoft.Extensions.DependencyInjection.IServiceCollection services,
            global::Microsoft.Extensions.Configuration.IConfiguration config)
            where TOptions : class
        {
            // string.Empty is the name the options system uses for the unnamed instance that
            // IOptions<TOptions>.Value returns, so this call configures that instance.
            return Configure<TOptions>(services, string.Empty, config, configureOptions: null);
        }

        /// <summary>Registers a configuration instance which TOptions will bind against.</summary>
        /// <param name="services">The <see cref="global::Microsoft.Extensions.DependencyInjection.IServiceCollection"/> to add the services to.</param>
        /// <param name="name">The name of the options instance.</param>
        /// <param name="config">The configuration being bound.</param>
        /// <returns>The value of <paramref name="services"/>.</returns>
        public static global::Microsoft.Extensions.DependencyInjection.IServiceCollection Configure<TOptions>(
            this global::Microsoft.Extensions.DependencyInjection.IServiceCollection services,
            string? name,
            global::Microsoft.Extensions.Configuration.IConfiguration config,
            global::System.Action<global::Microsoft.Extensions.Configuration.BinderOptions>? configureOptions)
            where TOptions : class
        {
            // Both checks run before anything is registered. A null argument throws
            // ArgumentNullException and leaves the service collection exactly as it was.
            if (services is null)
            {
                throw new global::System.ArgumentNullException(nameof(services));
            }

            if (config is null)
            {
                throw new global::System.ArgumentNullException(nameof(config));
            }

            // Registers the options infrastructure (IOptions, IOptionsSnapshot, IOptionsMonitor
            // and the options factory) with TryAdd semantics, so calling Configure many times does
            // not duplicate those services.
            global::Microsoft.Extensions.DependencyInjection.OptionsServiceCollectionExtensions.AddOptions(services);

            // A new change-token source is added on every call, under the same name as the
            // configure action below. IOptionsMonitor uses it to watch config's reload token.
            // After the configuration source reloads, the monitor rebuilds the named instance,
            // which runs the bind lambda again.
            global::Microsoft.Extensions.DependencyInjection.ServiceCollectionServiceExtensions.AddSingleton<global::Microsoft.Extensions.Options.IOptionsChangeTokenSource<TOptions>>(services, new global::Microsoft.Extensions.Options.ConfigurationChangeTokenSource<TOptions>(name, config));
            // The lambda captures config and configureOptions and runs each time the options
            // factory creates this named TOptions, after construction; BindCoreMain then writes
            // into that fresh instance. A null name makes ConfigureNamedOptions apply to every
            // name. Because configureOptions is captured here and only evaluated later, its
            // BinderOptions are rebuilt, and BindNonPublicProperties is rejected, at bind time,
            // not at registration. The services argument is returned for chaining.
            return global::Microsoft.Extensions.DependencyInjection.ServiceCollectionServiceExtensions.AddSingleton<global::Microsoft.Extensions.Options.IConfigureOptions<TOptions>>(services, new global::Microsoft.Extensions.Options.ConfigureNamedOptions<TOptions>(name, (TOptions instance) => BindCoreMain(config, instance, typeof(TOptions), configureOptions)));
        }

        /// <summary>
        /// Binds an untyped instance. The instance and its type arrive separately, and the type
        /// alone decides which typed BindCore runs. An early return leaves the instance untouched.
        /// Otherwise the chosen overload may throw for unknown keys or bad values, and it may
        /// already have assigned earlier properties when that happens.
        /// </summary>
        public static void BindCoreMain(global::Microsoft.Extensions.Configuration.IConfiguration configuration, object? instance, global::System.Type type, global::System.Action<global::Microsoft.Extensions.Configuration.BinderOptions>? configureOptions)
        {
            // A null instance has nothing to write into, so the call returns without validating or
            // reading any configuration.
            if (instance is null)
            {
                return;
            }

            // A section with neither a value nor children counts as absent. Returning here keeps
            // the instance's constructor defaults and also skips key validation, so an absent
            // section never throws. A section whose value is an empty string still passes, because
            // only a null value counts as no value.
            if (!HasValueOrChildren(configuration))
            {
                return;
            }

            // Built once per bind, before dispatch, so an action that sets BindNonPublicProperties
            // throws here even for a supported type. The result is null when no action was given,
            // which switches off unknown-key validation in every typed overload.
            global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions = GetBinderOptions(configureOptions);
            // The comparison is exact Type equality, so a class derived from one of these options
            // types matches no branch and reaches the NotSupportedException below. Each cast uses
            // instance, not type. If a caller passes a type that disagrees with the instance's
            // runtime type, the cast throws InvalidCastException. Through Configure, both come
            // from TOptions, so they agree.
            if (type == typeof(global::DraraRel.Configuration.Options.SellalixActiveUsersOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixActiveUsersOptions)instance;
                // defaultValueIfNotFound is false on every dispatch branch. Inside the typed
                // overload, an absent key therefore leaves its property untouched and never enters
                // the reassignment branch.
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixApiOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixApiOptions)instance;
                // Same shape as every branch here: cast to the matched type, then hand a ref to
                // the typed overload together with the BinderOptions built above.
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixBlockPageOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixBlockPageOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixComplianceOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixComplianceOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixCyberSightOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixCyberSightOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixDiagnosticsOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixDiagnosticsOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixFilteringOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixFilteringOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixIpcOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixIpcOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixLocalDomainsOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixLocalDomainsOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixLogCachingOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixLogCachingOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixLogOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixLogOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixLoopbackProxyOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixLoopbackProxyOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixQueryProcessorOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixQueryProcessorOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixRegistrationOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixStatusApiOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixStatusApiOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixSynchronizationOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixSynchronizationOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixTransparentProxyOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixTransparentProxyOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixTrayIconOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixTrayIconOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixUpdateOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixUpdateOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else if (type == typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions))
            {
                var local = (global::DraraRel.Configuration.Options.SellalixVpnOptions)instance;
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(configuration, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            else
            {
                // Reached for any type not listed above. Through Configure, this surfaces when the
                // options instance is first built, such as on the first IOptions<T>.Value read,
                // not when Configure was called. The message includes the full type name.
                throw new global::System.NotSupportedException(string.Format("Unable to bind to type '{0}': generator did not detect the type as input.", type));
            }
        }

        /// <summary>
        /// Validates child keys first, so with ErrorOnUnknownConfiguration an unexpected key throws
        /// before any property changes. Username and UserSID are taken verbatim, empty text
        /// included. DraraRelUserId is parsed as an int only when non-empty. Example: children
        /// Username="x" and DraraRelUserId="42" set Username to "x" and DraraRelUserId to 42,
        /// leaving UserSID as it was.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixActiveUsersOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixActiveUsersOptions), s_configKeys_SellalixActiveUsersOptions, configuration, binderOptions);

            // The indexer returns null both for an absent key and for a key that only has
            // children, and the string pattern rejects null, so only a real leaf value is
            // assigned. An empty string is a real value and replaces the property.
            if (configuration["Username"] is string value0)
            {
                instance.Username = value0;
            }
            else if (defaultValueIfNotFound)
            {
                // Runs only when a caller passes true for defaultValueIfNotFound. It writes the
                // current non-null value back through the setter, so the stored value does not
                // change. A null current value is left alone.
                if (instance.Username is not null)
                {
                    instance.Username = instance.Username;
                }
            }
            if (configuration["UserSID"] is string value1)
            {
                instance.UserSID = value1;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.UserSID is not null)
                {
                    instance.UserSID = instance.UserSID;
                }
            }
            // The non-empty test comes before parsing: an empty string leaves DraraRelUserId
            // unchanged, whereas passing "" to ParseInt would throw. Any other text must be a
            // valid Int32, or ParseInt throws InvalidOperationException.
            if (configuration["DraraRelUserId"] is string value2 && !string.IsNullOrEmpty(value2))
            {
                // GetSection("DraraRelUserId").Path gives the full colon-separated path, such as
                // Outer:DraraRelUserId. It is evaluated only when a parse happens and is used only
                // in the error message.
                instance.DraraRelUserId = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseInt(value2, configuration.GetSection("DraraRelUserId").Path);
            }
            else if (defaultValueIfNotFound)
            {
                // Value-type counterpart of the string branch. With defaultValueIfNotFound set, it
                // writes the current int back through the setter, so the stored number stays the
                // same.
                instance.DraraRelUserId = instance.DraraRelUserId;
            }
        }

        /// <summary>
        /// Keys accepted by ValidateConfigurationKeys for this type: ConfigurationKey plus the
        /// three bound property names. OrdinalIgnoreCase means "username" and "USERSID" pass. Lazy
        /// builds the set on the first validating bind only, and later binds reuse the same
        /// HashSet.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixActiveUsersOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "Username", "UserSID", "DraraRelUserId" });

        /// <summary>
        /// DelayBetweenRequests is parsed with TimeSpan.Parse when non-empty, so "00:00:02" gives
        /// two seconds while a bare "2" gives two days. BaseUrl is copied as text with no URI
        /// check, so a malformed value only fails wherever it is later used. Key validation runs
        /// before either property is touched.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixApiOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixApiOptions), s_configKeys_SellalixApiOptions, configuration, binderOptions);

            if (configuration["DelayBetweenRequests"] is string value3 && !string.IsNullOrEmpty(value3))
            {
                // The path passed to ParseSystemTimeSpan makes a bad value such as "2s" fail with
                // a message naming DelayBetweenRequests under its parent section, with the
                // FormatException kept as the inner exception.
                instance.DelayBetweenRequests = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value3, configuration.GetSection("DelayBetweenRequests").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.DelayBetweenRequests = instance.DelayBetweenRequests;
            }
            if (configuration["BaseUrl"] is string value4)
            {
                instance.BaseUrl = value4;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.BaseUrl is not null)
                {
                    instance.BaseUrl = instance.BaseUrl;
                }
            }
        }

        /// <summary>
        /// Two property keys plus ConfigurationKey. Any other child key, such as a misspelt
        /// "BaseUri", is reported when ErrorOnUnknownConfiguration is on.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixApiOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "DelayBetweenRequests", "BaseUrl" });

        /// <summary>Implements binding of a string value to a readonly collection type exposing an `Add` method, such as ISet, IList, ICollection, ect.</summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::System.Collections.Generic.IReadOnlyCollection<string> instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            // Callers pass a new List<string>, which also implements ICollection<string>, so Add
            // is available. A read-only collection without ICollection<string> is left as it is
            // and nothing is added. Items are appended after whatever the collection already
            // holds, so existing entries stay first.
            if (instance is not global::System.Collections.Generic.ICollection<string> addable)
            {
                return;
            }

            // Only direct children are read, in the order GetChildren returns them. A child whose
            // Value is null, such as one that has nested keys of its own, is skipped. An empty
            // string is kept, unlike in the ushort and Uri overloads. Example: children 0="a",
            // 1="" and 2 with subkeys add "a" and "".
            foreach (global::Microsoft.Extensions.Configuration.IConfigurationSection section in configuration.GetChildren())
            {
                if (section.Value is string value5)
                {
                    addable.Add(value5);
                }
            }
        }

        /// <summary>
        /// Binds two address strings and one more string verbatim, plus the FilterShSuffixes string
        /// list. The list step runs only when its section has children; otherwise FilterShSuffixes
        /// keeps its current value, null included. Apart from key validation, nothing here can
        /// throw, since no property needs parsing.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixBlockPageOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixBlockPageOptions), s_configKeys_SellalixBlockPageOptions, configuration, binderOptions);

            // Address text is copied unchecked; nothing here confirms it is a valid IPv4 or IPv6
            // form.
            if (configuration["IPv4Address"] is string value6)
            {
                instance.IPv4Address = value6;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.IPv4Address is not null)
                {
                    instance.IPv4Address = instance.IPv4Address;
                }
            }
            if (configuration["IPv6Address"] is string value7)
            {
                instance.IPv6Address = value7;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.IPv6Address is not null)
                {
                    instance.IPv6Address = instance.IPv6Address;
                }
            }
            // AsConfigWithChildren returns the section itself when it has at least one child and
            // null otherwise. This pattern therefore both tests for list content and captures the
            // section to bind.
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("FilterShSuffixes")) is global::Microsoft.Extensions.Configuration.IConfiguration section1)
            {
                // The current items are copied into a new List and the original is never added to
                // in place, so a shared default collection is not altered. The bind then appends
                // the children. A default of ["x"] plus children "y" and "z" becomes
                // ["x","y","z"], and a default of ["x"] plus child "x" becomes ["x","x"], since
                // nothing removes duplicates.
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.FilterShSuffixes is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.FilterShSuffixes);
                // defaultValueIfNotFound is passed as false; the string collection overload
                // ignores it, so appending behaves the same either way.
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section1, ref local, defaultValueIfNotFound: false, binderOptions);
                // The property ends up holding a List<string> whatever collection type it held
                // before. A set-typed default therefore loses its set behavior after binding.
                instance.FilterShSuffixes = local;
            }
            else instance.FilterShSuffixes = instance.FilterShSuffixes;
            if (configuration["FilterShAddress"] is string value8)
            {
                instance.FilterShAddress = value8;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.FilterShAddress is not null)
                {
                    instance.FilterShAddress = instance.FilterShAddress;
                }
            }
        }

        /// <summary>
        /// Four property keys plus ConfigurationKey. Only immediate child names are checked, so
        /// indexes under FilterShSuffixes, such as FilterShSuffixes:0, are never looked up in this
        /// set.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixBlockPageOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "IPv4Address", "IPv6Address", "FilterShSuffixes", "FilterShAddress" });

        /// <summary>
        /// Binds one bool. bool.Parse accepts "true" or "false" in any letter case, with
        /// surrounding whitespace. "1", "yes" or "on" throw InvalidOperationException naming the
        /// ShouldRedactPersonalInformation path. An empty value leaves the property as it was.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixComplianceOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixComplianceOptions), s_configKeys_SellalixComplianceOptions, configuration, binderOptions);

            if (configuration["ShouldRedactPersonalInformation"] is string value9 && !string.IsNullOrEmpty(value9))
            {
                instance.ShouldRedactPersonalInformation = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value9, configuration.GetSection("ShouldRedactPersonalInformation").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ShouldRedactPersonalInformation = instance.ShouldRedactPersonalInformation;
            }
        }

        /// <summary>
        /// One property key plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixComplianceOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "ShouldRedactPersonalInformation" });

        /// <summary>
        /// Binds two bools through ParseBool and one URL kept as text. A bad IsEnabled value throws
        /// before IsBrowserExtensionEnabled and CyberSightDownloadUrl are read, so a failure there
        /// leaves both later properties untouched.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixCyberSightOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixCyberSightOptions), s_configKeys_SellalixCyberSightOptions, configuration, binderOptions);

            if (configuration["IsEnabled"] is string value10 && !string.IsNullOrEmpty(value10))
            {
                // IsEnabled is parsed only when its text is non-empty, so "" keeps the current
                // flag instead of reading as false.
                instance.IsEnabled = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value10, configuration.GetSection("IsEnabled").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.IsEnabled = instance.IsEnabled;
            }
            if (configuration["IsBrowserExtensionEnabled"] is string value11 && !string.IsNullOrEmpty(value11))
            {
                instance.IsBrowserExtensionEnabled = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value11, configuration.GetSection("IsBrowserExtensionEnabled").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.IsBrowserExtensionEnabled = instance.IsBrowserExtensionEnabled;
            }
            if (configuration["CyberSightDownloadUrl"] is string value12)
            {
                instance.CyberSightDownloadUrl = value12;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.CyberSightDownloadUrl is not null)
                {
                    instance.CyberSightDownloadUrl = instance.CyberSightDownloadUrl;
                }
            }
        }

        /// <summary>
        /// Three property keys plus ConfigurationKey, compared without regard to case.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixCyberSightOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "IsEnabled", "IsBrowserExtensionEnabled", "CyberSightDownloadUrl" });

        /// <summary>
        /// Binds five strings verbatim, one TimeSpan and one int. Blocks run top to bottom. If
        /// UpdateInterval fails to parse, DownloadUrl has already been assigned and stays assigned,
        /// while the later strings keep their old values.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixDiagnosticsOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixDiagnosticsOptions), s_configKeys_SellalixDiagnosticsOptions, configuration, binderOptions);

            if (configuration["DownloadUrl"] is string value13)
            {
                instance.DownloadUrl = value13;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.DownloadUrl is not null)
                {
                    instance.DownloadUrl = instance.DownloadUrl;
                }
            }
            if (configuration["UpdateInterval"] is string value14 && !string.IsNullOrEmpty(value14))
            {
                instance.UpdateInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value14, configuration.GetSection("UpdateInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UpdateInterval = instance.UpdateInterval;
            }
            if (configuration["DownloadRetries"] is string value15 && !string.IsNullOrEmpty(value15))
            {
                // NumberStyles.Integer in ParseInt means " 3 " and "+3" both give 3, while "3.0"
                // or "1,000" throw.
                instance.DownloadRetries = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseInt(value15, configuration.GetSection("DownloadRetries").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.DownloadRetries = instance.DownloadRetries;
            }
            if (configuration["ScriptFileName"] is string value16)
            {
                instance.ScriptFileName = value16;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.ScriptFileName is not null)
                {
                    instance.ScriptFileName = instance.ScriptFileName;
                }
            }
            if (configuration["DiagnosticsZipFileName"] is string value17)
            {
                instance.DiagnosticsZipFileName = value17;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.DiagnosticsZipFileName is not null)
                {
                    instance.DiagnosticsZipFileName = instance.DiagnosticsZipFileName;
                }
            }
            if (configuration["ScriptDownloadUrlBase"] is string value18)
            {
                instance.ScriptDownloadUrlBase = value18;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.ScriptDownloadUrlBase is not null)
                {
                    instance.ScriptDownloadUrlBase = instance.ScriptDownloadUrlBase;
                }
            }
            if (configuration["DiagnosticsDirectory"] is string value19)
            {
                instance.DiagnosticsDirectory = value19;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.DiagnosticsDirectory is not null)
                {
                    instance.DiagnosticsDirectory = instance.DiagnosticsDirectory;
                }
            }
        }

        /// <summary>
        /// Seven property keys plus ConfigurationKey. A child named, for example, DiagnosticsDir is
        /// not in the set and is reported when validation is on.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixDiagnosticsOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "DownloadUrl", "UpdateInterval", "DownloadRetries", "ScriptFileName", "DiagnosticsZipFileName", "ScriptDownloadUrlBase", "DiagnosticsDirectory" });

        /// <summary>
        /// Binds two bools. Each is parsed only when its value is non-empty, so an empty IsEnabled
        /// keeps the instance's existing flag and leaves ClearRegistryOnUninstall to its own key.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixFilteringOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixFilteringOptions), s_configKeys_SellalixFilteringOptions, configuration, binderOptions);

            if (configuration["IsEnabled"] is string value20 && !string.IsNullOrEmpty(value20))
            {
                instance.IsEnabled = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value20, configuration.GetSection("IsEnabled").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.IsEnabled = instance.IsEnabled;
            }
            if (configuration["ClearRegistryOnUninstall"] is string value21 && !string.IsNullOrEmpty(value21))
            {
                instance.ClearRegistryOnUninstall = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value21, configuration.GetSection("ClearRegistryOnUninstall").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ClearRegistryOnUninstall = instance.ClearRegistryOnUninstall;
            }
        }

        /// <summary>
        /// Two property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixFilteringOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "IsEnabled", "ClearRegistryOnUninstall" });

        /// <summary>
        /// ProxyMethod is parsed with Enum.Parse ignoring case, so a member name in any case works.
        /// A string of digits also parses, becoming that numeric value whether or not ProxyMethod
        /// declares a member for it. Unknown names throw InvalidOperationException naming the path.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixFilteringTechnologyOptions), s_configKeys_SellalixFilteringTechnologyOptions, configuration, binderOptions);

            if (configuration["ProxyMethod"] is string value22 && !string.IsNullOrEmpty(value22))
            {
                // ParseEnum is given the enum type explicitly, so the result is cast straight to
                // ProxyMethod with no further check.
                instance.ProxyMethod = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseEnum<global::DraraRel.Configuration.Enums.ProxyMethod>(value22, configuration.GetSection("ProxyMethod").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ProxyMethod = instance.ProxyMethod;
            }
        }

        /// <summary>
        /// One property key plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixFilteringTechnologyOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "ProxyMethod" });

        /// <summary>
        /// ResponseTimeout is a TimeSpan, so "00:00:30" means thirty seconds and "30" means thirty
        /// days. NamedPipeName is copied verbatim, and an empty string replaces the current name.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixIpcOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixIpcOptions), s_configKeys_SellalixIpcOptions, configuration, binderOptions);

            if (configuration["ResponseTimeout"] is string value23 && !string.IsNullOrEmpty(value23))
            {
                // The timeout is parsed before NamedPipeName is read. A bad timeout therefore
                // throws with NamedPipeName still holding its previous value.
                instance.ResponseTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value23, configuration.GetSection("ResponseTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ResponseTimeout = instance.ResponseTimeout;
            }
            if (configuration["NamedPipeName"] is string value24)
            {
                instance.NamedPipeName = value24;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.NamedPipeName is not null)
                {
                    instance.NamedPipeName = instance.NamedPipeName;
                }
            }
        }

        /// <summary>
        /// Two property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixIpcOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "ResponseTimeout", "NamedPipeName" });

        /// <summary>
        /// Three independent string lists. Each is rebuilt only when its own section has children,
        /// so configuring GlobalLocalDomains alone leaves LocalDomainsIPv4 and LocalDomainsIPv6
        /// holding their current collections.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixLocalDomainsOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixLocalDomainsOptions), s_configKeys_SellalixLocalDomainsOptions, configuration, binderOptions);

            // Same copy-then-append rule as the other string lists: existing items first, then the
            // section's child values in GetChildren order.
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("LocalDomainsIPv4")) is global::Microsoft.Extensions.Configuration.IConfiguration section2)
            {
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.LocalDomainsIPv4 is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.LocalDomainsIPv4);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section2, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.LocalDomainsIPv4 = local;
            }
            else instance.LocalDomainsIPv4 = instance.LocalDomainsIPv4;
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("LocalDomainsIPv6")) is global::Microsoft.Extensions.Configuration.IConfiguration section3)
            {
                // The IPv6 list is built separately from the IPv4 one. An entry appears in one
                // list only when it is configured under that key.
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.LocalDomainsIPv6 is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.LocalDomainsIPv6);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section3, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.LocalDomainsIPv6 = local;
            }
            else instance.LocalDomainsIPv6 = instance.LocalDomainsIPv6;
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("GlobalLocalDomains")) is global::Microsoft.Extensions.Configuration.IConfiguration section4)
            {
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.GlobalLocalDomains is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.GlobalLocalDomains);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section4, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.GlobalLocalDomains = local;
            }
            else instance.GlobalLocalDomains = instance.GlobalLocalDomains;
        }

        /// <summary>
        /// Three list keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixLocalDomainsOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "LocalDomainsIPv4", "LocalDomainsIPv6", "GlobalLocalDomains" });

        /// <summary>
        /// Three strings are copied verbatim, and MinimumRecordMilliseconds is parsed as a long.
        /// Values past the Int32 range, such as "5000000000", still bind, and a leading minus sign
        /// is accepted too.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixLogCachingOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixLogCachingOptions), s_configKeys_SellalixLogCachingOptions, configuration, binderOptions);

            if (configuration["RelativeBasePath"] is string value25)
            {
                instance.RelativeBasePath = value25;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.RelativeBasePath is not null)
                {
                    instance.RelativeBasePath = instance.RelativeBasePath;
                }
            }
            if (configuration["LogDbName"] is string value26)
            {
                instance.LogDbName = value26;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.LogDbName is not null)
                {
                    instance.LogDbName = instance.LogDbName;
                }
            }
            if (configuration["FeaturesDbName"] is string value27)
            {
                instance.FeaturesDbName = value27;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.FeaturesDbName is not null)
                {
                    instance.FeaturesDbName = instance.FeaturesDbName;
                }
            }
            if (configuration["MinimumRecordMilliseconds"] is string value28 && !string.IsNullOrEmpty(value28))
            {
                instance.MinimumRecordMilliseconds = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseLong(value28, configuration.GetSection("MinimumRecordMilliseconds").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.MinimumRecordMilliseconds = instance.MinimumRecordMilliseconds;
            }
        }

        /// <summary>
        /// Four property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixLogCachingOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "RelativeBasePath", "LogDbName", "FeaturesDbName", "MinimumRecordMilliseconds" });

        /// <summary>
        /// Both levels are LogLevel values parsed case-insensitively. "warning" and "Warning" both
        /// give LogLevel.Warning, and the digit string "3" gives the member with that number, also
        /// LogLevel.Warning. A misspelt name such as "Warn" throws InvalidOperationException with
        /// the path.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixLogOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixLogOptions), s_configKeys_SellalixLogOptions, configuration, binderOptions);

            if (configuration["FirstPartyLogLevel"] is string value29 && !string.IsNullOrEmpty(value29))
            {
                instance.FirstPartyLogLevel = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseEnum<global::Microsoft.Extensions.Logging.LogLevel>(value29, configuration.GetSection("FirstPartyLogLevel").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.FirstPartyLogLevel = instance.FirstPartyLogLevel;
            }
            if (configuration["ThirdPartyLogLevel"] is string value30 && !string.IsNullOrEmpty(value30))
            {
                // ThirdPartyLogLevel is read after FirstPartyLogLevel. A bad first value throws
                // before this one is looked at.
                instance.ThirdPartyLogLevel = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseEnum<global::Microsoft.Extensions.Logging.LogLevel>(value30, configuration.GetSection("ThirdPartyLogLevel").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ThirdPartyLogLevel = instance.ThirdPartyLogLevel;
            }
        }

        /// <summary>
        /// Two property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixLogOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "FirstPartyLogLevel", "ThirdPartyLogLevel" });

        /// <summary>Implements binding of a number value to a readonly collection type exposing an `Add` method, such as ISet, IList, ICollection, ect.</summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::System.Collections.Generic.IReadOnlyCollection<ushort> instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            // Same contract as the string overload, except empty child values are skipped and
            // every other value must parse as a ushort. A bad element, for example "65536" or
            // "-1", throws with that element's own path, such as
            // Outer:IncompatibleDnsResourceRecordTypes:2. Elements before it are already in the
            // new list, but the caller's assignment back to the property is not reached when the
            // exception escapes.
            if (instance is not global::System.Collections.Generic.ICollection<ushort> addable)
            {
                return;
            }

            foreach (global::Microsoft.Extensions.Configuration.IConfigurationSection section in configuration.GetChildren())
            {
                if (section.Value is string value31 && !string.IsNullOrEmpty(value31))
                {
                    // section.Path is the element's own path, so the error points at the exact
                    // index that failed.
                    addable.Add(global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseUshort(value31, section.Path));
                }
            }
        }

        /// <summary>
        /// Parses every non-empty child into a temporary list first and resizes the array once at
        /// the end, so a parse failure throws before instance changes. Example: an instance of
        /// length 2 and three valid children give a new array of length 5, with the parsed values
        /// at indexes 2 to 4. instance must not be null; the caller substitutes an empty array.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Enums.UpstreamProtocolType[] instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            var newValues = new global::System.Collections.Generic.List<global::DraraRel.Configuration.Enums.UpstreamProtocolType>();

            foreach (global::Microsoft.Extensions.Configuration.IConfigurationSection section in configuration.GetChildren())
            {
                if (section.Value is string value32 && !string.IsNullOrEmpty(value32))
                {
                    // Each element is parsed with its own section path. A bad third entry reports
                    // the index-2 path and stops the loop before any later children are read.
                    newValues.Add(global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseEnum<global::DraraRel.Configuration.Enums.UpstreamProtocolType>(value32, section.Path));
                }
            }

            // Array.Resize allocates a new array and copies the old items when the length changes,
            // then updates the ref. The caller's variable then points to the enlarged array, and
            // the original array object is not modified.
            int index = instance.Length;
            global::System.Array.Resize(ref instance, index + newValues.Count);
            newValues.CopyTo(instance, index);
        }

        /// <summary>
        /// Binds a ushort list, several string lists, TimeSpans, ints, bools, plain strings, an
        /// enum array and an enum, in the order written. Key validation runs first. After that, a
        /// parse failure at any block throws with the earlier blocks already applied to the
        /// instance and the later ones not.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixLoopbackProxyOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixLoopbackProxyOptions), s_configKeys_SellalixLoopbackProxyOptions, configuration, binderOptions);

            // Existing record types are copied into a new List<ushort>, then the section's
            // non-empty child values are parsed and appended. An absent or childless section keeps
            // the current collection.
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("IncompatibleDnsResourceRecordTypes")) is global::Microsoft.Extensions.Configuration.IConfiguration section5)
            {
                global::System.Collections.Generic.IReadOnlyCollection<ushort> local = instance.IncompatibleDnsResourceRecordTypes is null ? new global::System.Collections.Generic.List<ushort>() : new global::System.Collections.Generic.List<ushort>(instance.IncompatibleDnsResourceRecordTypes);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section5, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.IncompatibleDnsResourceRecordTypes = local;
            }
            else instance.IncompatibleDnsResourceRecordTypes = instance.IncompatibleDnsResourceRecordTypes;
            // Parsed only when non-empty. Any text other than true or false, in any case, throws.
            if (configuration["IgnoreInconclusiveResolution"] is string value33 && !string.IsNullOrEmpty(value33))
            {
                instance.IgnoreInconclusiveResolution = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value33, configuration.GetSection("IgnoreInconclusiveResolution").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.IgnoreInconclusiveResolution = instance.IgnoreInconclusiveResolution;
            }
            // TimeSpan values use the invariant [d.]hh:mm[:ss[.fffffff]] format. "00:00:10" gives
            // ten seconds, "1:30" gives ninety minutes, and a bare integer counts days. The same
            // rule applies to every TimeSpan property in this overload.
            if (configuration["InterfaceChangeInterval"] is string value34 && !string.IsNullOrEmpty(value34))
            {
                instance.InterfaceChangeInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value34, configuration.GetSection("InterfaceChangeInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.InterfaceChangeInterval = instance.InterfaceChangeInterval;
            }
            // FakeIpv4Address is copied as text. Nothing here checks that it is an address.
            if (configuration["FakeIpv4Address"] is string value35)
            {
                instance.FakeIpv4Address = value35;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.FakeIpv4Address is not null)
                {
                    instance.FakeIpv4Address = instance.FakeIpv4Address;
                }
            }
            if (configuration["PingIpAddressTimeout"] is string value36 && !string.IsNullOrEmpty(value36))
            {
                instance.PingIpAddressTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value36, configuration.GetSection("PingIpAddressTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.PingIpAddressTimeout = instance.PingIpAddressTimeout;
            }
            // Retry counts are parsed as Int32 with no range check here, so "-1" or "0" bind as
            // given.
            if (configuration["PingIpAddressRetries"] is string value37 && !string.IsNullOrEmpty(value37))
            {
                instance.PingIpAddressRetries = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseInt(value37, configuration.GetSection("PingIpAddressRetries").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.PingIpAddressRetries = instance.PingIpAddressRetries;
            }
            if (configuration["ListenerSetupMaxRetries"] is string value38 && !string.IsNullOrEmpty(value38))
            {
                instance.ListenerSetupMaxRetries = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseInt(value38, configuration.GetSection("ListenerSetupMaxRetries").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ListenerSetupMaxRetries = instance.ListenerSetupMaxRetries;
            }
            if (configuration["ListenerSetupRetryInterval"] is string value39 && !string.IsNullOrEmpty(value39))
            {
                instance.ListenerSetupRetryInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value39, configuration.GetSection("ListenerSetupRetryInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ListenerSetupRetryInterval = instance.ListenerSetupRetryInterval;
            }
            // Listener addresses are kept as plain strings. Children are appended after any
            // existing entries, so a default address list grows instead of being replaced.
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("ListenerIPv4Addresses")) is global::Microsoft.Extensions.Configuration.IConfiguration section6)
            {
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.ListenerIPv4Addresses is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.ListenerIPv4Addresses);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section6, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.ListenerIPv4Addresses = local;
            }
            else instance.ListenerIPv4Addresses = instance.ListenerIPv4Addresses;
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("ListenerIPv6Addresses")) is global::Microsoft.Extensions.Configuration.IConfiguration section7)
            {
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.ListenerIPv6Addresses is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.ListenerIPv6Addresses);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section7, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.ListenerIPv6Addresses = local;
            }
            else instance.ListenerIPv6Addresses = instance.ListenerIPv6Addresses;
            if (configuration["UpstreamReachabilityInterval"] is string value40 && !string.IsNullOrEmpty(value40))
            {
                instance.UpstreamReachabilityInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value40, configuration.GetSection("UpstreamReachabilityInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UpstreamReachabilityInterval = instance.UpstreamReachabilityInterval;
            }
            if (configuration["UpstreamReachabilityRetryLimit"] is string value41 && !string.IsNullOrEmpty(value41))
            {
                // Limits follow ParseInt rules: invariant digits with an optional sign and
                // surrounding whitespace.
                instance.UpstreamReachabilityRetryLimit = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseInt(value41, configuration.GetSection("UpstreamReachabilityRetryLimit").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UpstreamReachabilityRetryLimit = instance.UpstreamReachabilityRetryLimit;
            }
            if (configuration["UpstreamResolutionFailureLimit"] is string value42 && !string.IsNullOrEmpty(value42))
            {
                instance.UpstreamResolutionFailureLimit = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseInt(value42, configuration.GetSection("UpstreamResolutionFailureLimit").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UpstreamResolutionFailureLimit = instance.UpstreamResolutionFailureLimit;
            }
            if (configuration["LocalDomainResolverTotalTimeout"] is string value43 && !string.IsNullOrEmpty(value43))
            {
                instance.LocalDomainResolverTotalTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value43, configuration.GetSection("LocalDomainResolverTotalTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.LocalDomainResolverTotalTimeout = instance.LocalDomainResolverTotalTimeout;
            }
            if (configuration["UpstreamResolverTimeout"] is string value44 && !string.IsNullOrEmpty(value44))
            {
                instance.UpstreamResolverTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value44, configuration.GetSection("UpstreamResolverTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UpstreamResolverTimeout = instance.UpstreamResolverTimeout;
            }
            if (configuration["PingLocalDomainResolverTimeout"] is string value45 && !string.IsNullOrEmpty(value45))
            {
                instance.PingLocalDomainResolverTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value45, configuration.GetSection("PingLocalDomainResolverTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.PingLocalDomainResolverTimeout = instance.PingLocalDomainResolverTimeout;
            }
            if (configuration["IgnoreVpnInterfaces"] is string value46 && !string.IsNullOrEmpty(value46))
            {
                // The two VPN-interface flags come from separate keys and are parsed
                // independently; setting one never changes the other.
                instance.IgnoreVpnInterfaces = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value46, configuration.GetSection("IgnoreVpnInterfaces").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.IgnoreVpnInterfaces = instance.IgnoreVpnInterfaces;
            }
            if (configuration["IgnoreLegacyVpnInterfaces"] is string value47 && !string.IsNullOrEmpty(value47))
            {
                instance.IgnoreLegacyVpnInterfaces = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value47, configuration.GetSection("IgnoreLegacyVpnInterfaces").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.IgnoreLegacyVpnInterfaces = instance.IgnoreLegacyVpnInterfaces;
            }
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("IgnoredVpnInterfaceNames")) is global::Microsoft.Extensions.Configuration.IConfiguration section8)
            {
                // Interface names and descriptions are separate string lists, each extended only
                // from its own section's children.
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.IgnoredVpnInterfaceNames is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.IgnoredVpnInterfaceNames);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section8, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.IgnoredVpnInterfaceNames = local;
            }
            else instance.IgnoredVpnInterfaceNames = instance.IgnoredVpnInterfaceNames;
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("IgnoredVpnInterfaceDescriptions")) is global::Microsoft.Extensions.Configuration.IConfiguration section9)
            {
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.IgnoredVpnInterfaceDescriptions is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.IgnoredVpnInterfaceDescriptions);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section9, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.IgnoredVpnInterfaceDescriptions = local;
            }
            else instance.IgnoredVpnInterfaceDescriptions = instance.IgnoredVpnInterfaceDescriptions;
            // Service names are copied verbatim, and an empty string overwrites the current name.
            if (configuration["SharedAccessServiceName"] is string value48)
            {
                instance.SharedAccessServiceName = value48;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.SharedAccessServiceName is not null)
                {
                    instance.SharedAccessServiceName = instance.SharedAccessServiceName;
                }
            }
            if (configuration["HostNetworkServiceName"] is string value49)
            {
                instance.HostNetworkServiceName = value49;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.HostNetworkServiceName is not null)
                {
                    instance.HostNetworkServiceName = instance.HostNetworkServiceName;
                }
            }
            if (configuration["ConflictingServiceQueryStatusTimeout"] is string value50 && !string.IsNullOrEmpty(value50))
            {
                // Each of these timeouts is parsed only when its key holds non-empty text. An
                // empty entry keeps whatever span the instance already had.
                instance.ConflictingServiceQueryStatusTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value50, configuration.GetSection("ConflictingServiceQueryStatusTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ConflictingServiceQueryStatusTimeout = instance.ConflictingServiceQueryStatusTimeout;
            }
            if (configuration["NetShCommandTimeout"] is string value51 && !string.IsNullOrEmpty(value51))
            {
                instance.NetShCommandTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value51, configuration.GetSection("NetShCommandTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.NetShCommandTimeout = instance.NetShCommandTimeout;
            }
            if (configuration["StopProxyPerInterfaceTimeout"] is string value52 && !string.IsNullOrEmpty(value52))
            {
                instance.StopProxyPerInterfaceTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value52, configuration.GetSection("StopProxyPerInterfaceTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.StopProxyPerInterfaceTimeout = instance.StopProxyPerInterfaceTimeout;
            }
            if (configuration["StopProxyMinimumTimeout"] is string value53 && !string.IsNullOrEmpty(value53))
            {
                instance.StopProxyMinimumTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value53, configuration.GetSection("StopProxyMinimumTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.StopProxyMinimumTimeout = instance.StopProxyMinimumTimeout;
            }
            // UpstreamProtocolTypeOrder is bound as one raw string, while
            // UpstreamProtocolTypeOrderList below holds parsed UpstreamProtocolType values. The
            // two are read from separate keys.
            if (configuration["UpstreamProtocolTypeOrder"] is string value54)
            {
                instance.UpstreamProtocolTypeOrder = value54;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.UpstreamProtocolTypeOrder is not null)
                {
                    instance.UpstreamProtocolTypeOrder = instance.UpstreamProtocolTypeOrder;
                }
            }
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("UpstreamProtocolTypeOrderList")) is global::Microsoft.Extensions.Configuration.IConfiguration section10)
            {
                // When the property is null, the bind starts from an empty array. The enum array
                // overload therefore always receives a non-null instance, which it needs for its
                // Length read.
                var local = (instance.UpstreamProtocolTypeOrderList ?? global::System.Array.Empty<global::DraraRel.Configuration.Enums.UpstreamProtocolType>());
                // Passed by ref, so local is replaced with the enlarged array holding the existing
                // items followed by the parsed children.
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section10, ref local, defaultValueIfNotFound: false, binderOptions);
            }
            // Enum parse ignoring case. A digit string maps straight to that numeric value.
            if (configuration["UpstreamAddressFamily"] is string value55 && !string.IsNullOrEmpty(value55))
            {
                instance.UpstreamAddressFamily = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseEnum<global::DraraRel.Configuration.Enums.UpstreamAddressFamily>(value55, configuration.GetSection("UpstreamAddressFamily").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UpstreamAddressFamily = instance.UpstreamAddressFamily;
            }
            if (configuration["UseDhcpFallbackWhenRestoring"] is string value56 && !string.IsNullOrEmpty(value56))
            {
                instance.UseDhcpFallbackWhenRestoring = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value56, configuration.GetSection("UseDhcpFallbackWhenRestoring").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UseDhcpFallbackWhenRestoring = instance.UseDhcpFallbackWhenRestoring;
            }
            if (configuration["IncludeLocalResolversEdnsRecords"] is string value57 && !string.IsNullOrEmpty(value57))
            {
                instance.IncludeLocalResolversEdnsRecords = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value57, configuration.GetSection("IncludeLocalResolversEdnsRecords").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.IncludeLocalResolversEdnsRecords = instance.IncludeLocalResolversEdnsRecords;
            }
            if (configuration["EnableHyperVSupport"] is string value58 && !string.IsNullOrEmpty(value58))
            {
                instance.EnableHyperVSupport = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value58, configuration.GetSection("EnableHyperVSupport").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.EnableHyperVSupport = instance.EnableHyperVSupport;
            }
            if (configuration["EnableDualStackListener"] is string value59 && !string.IsNullOrEmpty(value59))
            {
                instance.EnableDualStackListener = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value59, configuration.GetSection("EnableDualStackListener").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.EnableDualStackListener = instance.EnableDualStackListener;
            }
            // Same copy-then-append step for LocalResolvers. An absent section keeps the current
            // list.
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("LocalResolvers")) is global::Microsoft.Extensions.Configuration.IConfiguration section11)
            {
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.LocalResolvers is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.LocalResolvers);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section11, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.LocalResolvers = local;
            }
            else instance.LocalResolvers = instance.LocalResolvers;
        }

        /// <summary>
        /// Every key the LoopbackProxy overload accepts, compared case-insensitively. Only the
        /// section's direct children are checked, so list indexes such as LocalResolvers:0 are
        /// never looked up here.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixLoopbackProxyOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "IncompatibleDnsResourceRecordTypes", "IgnoreInconclusiveResolution", "InterfaceChangeInterval", "FakeIpv4Address", "PingIpAddressTimeout", "PingIpAddressRetries", "ListenerSetupMaxRetries", "ListenerSetupRetryInterval", "ListenerIPv4Addresses", "ListenerIPv6Addresses", "UpstreamReachabilityInterval", "UpstreamReachabilityRetryLimit", "UpstreamResolutionFailureLimit", "LocalDomainResolverTotalTimeout", "UpstreamResolverTimeout", "PingLocalDomainResolverTimeout", "IgnoreVpnInterfaces", "IgnoreLegacyVpnInterfaces", "IgnoredVpnInterfaceNames", "IgnoredVpnInterfaceDescriptions", "SharedAccessServiceName", "HostNetworkServiceName", "ConflictingServiceQueryStatusTimeout", "NetShCommandTimeout", "StopProxyPerInterfaceTimeout", "StopProxyMinimumTimeout", "UpstreamProtocolTypeOrder", "UpstreamProtocolTypeOrderList", "UpstreamAddressFamily", "UseDhcpFallbackWhenRestoring", "IncludeLocalResolversEdnsRecords", "EnableHyperVSupport", "EnableDualStackListener", "LocalResolvers", "LocalResolversIpV6", "LocalResolversIpV4" });

        /// <summary>
        /// Binds UpstreamUrl verbatim, three TimeSpans and MaxBatchSize as an int. For example,
        /// ApiFailureRecordRetentionPeriod "7.00:00:00" gives seven days, and Timeout "00:00:15"
        /// gives fifteen seconds.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixMessageProcessorOptions), s_configKeys_SellalixMessageProcessorOptions, configuration, binderOptions);

            if (configuration["UpstreamUrl"] is string value60)
            {
                instance.UpstreamUrl = value60;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.UpstreamUrl is not null)
                {
                    instance.UpstreamUrl = instance.UpstreamUrl;
                }
            }
            if (configuration["Timeout"] is string value61 && !string.IsNullOrEmpty(value61))
            {
                instance.Timeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value61, configuration.GetSection("Timeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.Timeout = instance.Timeout;
            }
            if (configuration["MaxBatchSize"] is string value62 && !string.IsNullOrEmpty(value62))
            {
                // MaxBatchSize accepts any Int32 text, including zero or negative numbers; only
                // unparsable or overflowing text throws.
                instance.MaxBatchSize = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseInt(value62, configuration.GetSection("MaxBatchSize").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.MaxBatchSize = instance.MaxBatchSize;
            }
            if (configuration["UploadInterval"] is string value63 && !string.IsNullOrEmpty(value63))
            {
                instance.UploadInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value63, configuration.GetSection("UploadInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UploadInterval = instance.UploadInterval;
            }
            if (configuration["ApiFailureRecordRetentionPeriod"] is string value64 && !string.IsNullOrEmpty(value64))
            {
                instance.ApiFailureRecordRetentionPeriod = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value64, configuration.GetSection("ApiFailureRecordRetentionPeriod").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ApiFailureRecordRetentionPeriod = instance.ApiFailureRecordRetentionPeriod;
            }
        }

        /// <summary>
        /// Five property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixMessageProcessorOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "UpstreamUrl", "Timeout", "MaxBatchSize", "UploadInterval", "ApiFailureRecordRetentionPeriod" });

        /// <summary>
        /// ServerAddress is copied as text, Port is parsed as an Int32, and the two intervals are
        /// parsed as TimeSpans. ParseInt accepts any Int32, so "70000" binds as 70000; the port
        /// range is not enforced here.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixNtpTimeProviderOptions), s_configKeys_SellalixNtpTimeProviderOptions, configuration, binderOptions);

            if (configuration["ServerAddress"] is string value65)
            {
                instance.ServerAddress = value65;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.ServerAddress is not null)
                {
                    instance.ServerAddress = instance.ServerAddress;
                }
            }
            if (configuration["Port"] is string value66 && !string.IsNullOrEmpty(value66))
            {
                instance.Port = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseInt(value66, configuration.GetSection("Port").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.Port = instance.Port;
            }
            if (configuration["Timeout"] is string value67 && !string.IsNullOrEmpty(value67))
            {
                instance.Timeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value67, configuration.GetSection("Timeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.Timeout = instance.Timeout;
            }
            if (configuration["UpdateInterval"] is string value68 && !string.IsNullOrEmpty(value68))
            {
                instance.UpdateInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value68, configuration.GetSection("UpdateInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UpdateInterval = instance.UpdateInterval;
            }
        }

        /// <summary>
        /// Four property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixNtpTimeProviderOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "ServerAddress", "Port", "Timeout", "UpdateInterval" });

        /// <summary>Implements binding of a string value to a readonly collection type exposing an `Add` method, such as ISet, IList, ICollection, ect.</summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri> instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            // Same contract as the string overload, but empty children are skipped and each
            // remaining value becomes a Uri built with UriKind.RelativeOrAbsolute. A value without
            // a scheme is therefore stored as a relative Uri instead of failing. A value that
            // forms neither kind throws with that element's path.
            if (instance is not global::System.Collections.Generic.ICollection<global::System.Uri> addable)
            {
                return;
            }

            foreach (global::Microsoft.Extensions.Configuration.IConfigurationSection section in configuration.GetChildren())
            {
                if (section.Value is string value69 && !string.IsNullOrEmpty(value69))
                {
                    addable.Add(global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemUri(value69, section.Path));
                }
            }
        }

        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixPolicyServiceOptions), s_configKeys_SellalixPolicyServiceOptions, configuration, binderOptions);

            // Existing Servers entries are copied into a new List<Uri>, and the parsed children
            // are appended. The property afterwards holds that List.
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("Servers")) is global::Microsoft.Extensions.Configuration.IConfiguration section12)
            {
                global::System.Collections.Generic.IReadOnlyCollection<global::System.Uri> local = instance.Servers is null ? new global::System.Collections.Generic.List<global::System.Uri>() : new global::System.Collections.Generic.List<global::System.Uri>(instance.Servers);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section12, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.Servers = local;
            }
            else instance.Servers = instance.Servers;
            // Two bools and a TimeSpan follow the usual rule: parse when non-empty, otherwise keep
            // the current value.
            if (configuration["AllowHttp3Communication"] is string value70 && !string.IsNullOrEmpty(value70))
            {
                instance.AllowHttp3Communication = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value70, configuration.GetSection("AllowHttp3Communication").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.AllowHttp3Communication = instance.AllowHttp3Communication;
            }
            if (configuration["HostnameDnsRefreshInterval"] is string value71 && !string.IsNullOrEmpty(value71))
            {
                instance.HostnameDnsRefreshInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value71, configuration.GetSection("HostnameDnsRefreshInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.HostnameDnsRefreshInterval = instance.HostnameDnsRefreshInterval;
            }
            if (configuration["UseRoundRobinLoadBalancing"] is string value72 && !string.IsNullOrEmpty(value72))
            {
                instance.UseRoundRobinLoadBalancing = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value72, configuration.GetSection("UseRoundRobinLoadBalancing").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UseRoundRobinLoadBalancing = instance.UseRoundRobinLoadBalancing;
            }
        }

        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixPolicyServiceOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "Servers", "AllowHttp3Communication", "HostnameDnsRefreshInterval", "UseRoundRobinLoadBalancing" });

        /// <summary>
        /// Every property here is a string copied verbatim, so binding cannot fail on a value; only
        /// key validation can throw. An empty string is still a value and overwrites the current
        /// address or name, while an absent key leaves it alone.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixQueryProcessorOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixQueryProcessorOptions), s_configKeys_SellalixQueryProcessorOptions, configuration, binderOptions);

            if (configuration["StandardServerIPv4Primary"] is string value73)
            {
                instance.StandardServerIPv4Primary = value73;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.StandardServerIPv4Primary is not null)
                {
                    instance.StandardServerIPv4Primary = instance.StandardServerIPv4Primary;
                }
            }
            if (configuration["StandardServerIPv4Secondary"] is string value74)
            {
                instance.StandardServerIPv4Secondary = value74;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.StandardServerIPv4Secondary is not null)
                {
                    instance.StandardServerIPv4Secondary = instance.StandardServerIPv4Secondary;
                }
            }
            if (configuration["StandardServerIPv6Primary"] is string value75)
            {
                instance.StandardServerIPv6Primary = value75;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.StandardServerIPv6Primary is not null)
                {
                    instance.StandardServerIPv6Primary = instance.StandardServerIPv6Primary;
                }
            }
            if (configuration["StandardServerIPv6Secondary"] is string value76)
            {
                instance.StandardServerIPv6Secondary = value76;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.StandardServerIPv6Secondary is not null)
                {
                    instance.StandardServerIPv6Secondary = instance.StandardServerIPv6Secondary;
                }
            }
            if (configuration["TlsServerIPv4PrimaryHostname"] is string value77)
            {
                instance.TlsServerIPv4PrimaryHostname = value77;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.TlsServerIPv4PrimaryHostname is not null)
                {
                    instance.TlsServerIPv4PrimaryHostname = instance.TlsServerIPv4PrimaryHostname;
                }
            }
            if (configuration["TlsServerIPv4Primary"] is string value78)
            {
                instance.TlsServerIPv4Primary = value78;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.TlsServerIPv4Primary is not null)
                {
                    instance.TlsServerIPv4Primary = instance.TlsServerIPv4Primary;
                }
            }
            if (configuration["TlsServerIPv4SecondaryHostname"] is string value79)
            {
                instance.TlsServerIPv4SecondaryHostname = value79;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.TlsServerIPv4SecondaryHostname is not null)
                {
                    instance.TlsServerIPv4SecondaryHostname = instance.TlsServerIPv4SecondaryHostname;
                }
            }
            if (configuration["TlsServerIPv4Secondary"] is string value80)
            {
                instance.TlsServerIPv4Secondary = value80;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.TlsServerIPv4Secondary is not null)
                {
                    instance.TlsServerIPv4Secondary = instance.TlsServerIPv4Secondary;
                }
            }
            if (configuration["TlsServerIPv6PrimaryHostname"] is string value81)
            {
                instance.TlsServerIPv6PrimaryHostname = value81;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.TlsServerIPv6PrimaryHostname is not null)
                {
                    instance.TlsServerIPv6PrimaryHostname = instance.TlsServerIPv6PrimaryHostname;
                }
            }
            if (configuration["TlsServerIPv6Primary"] is string value82)
            {
                instance.TlsServerIPv6Primary = value82;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.TlsServerIPv6Primary is not null)
                {
                    instance.TlsServerIPv6Primary = instance.TlsServerIPv6Primary;
                }
            }
            if (configuration["TlsServerIPv6SecondaryHostname"] is string value83)
            {
                instance.TlsServerIPv6SecondaryHostname = value83;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.TlsServerIPv6SecondaryHostname is not null)
                {
                    instance.TlsServerIPv6SecondaryHostname = instance.TlsServerIPv6SecondaryHostname;
                }
            }
            if (configuration["TlsServerIPv6Secondary"] is string value84)
            {
                instance.TlsServerIPv6Secondary = value84;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.TlsServerIPv6Secondary is not null)
                {
                    instance.TlsServerIPv6Secondary = instance.TlsServerIPv6Secondary;
                }
            }
            if (configuration["PingDnsDomain"] is string value85)
            {
                instance.PingDnsDomain = value85;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.PingDnsDomain is not null)
                {
                    instance.PingDnsDomain = instance.PingDnsDomain;
                }
            }
            if (configuration["UnknownDnsDomain"] is string value86)
            {
                instance.UnknownDnsDomain = value86;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.UnknownDnsDomain is not null)
                {
                    instance.UnknownDnsDomain = instance.UnknownDnsDomain;
                }
            }
            if (configuration["ErrorDnsDomain"] is string value87)
            {
                instance.ErrorDnsDomain = value87;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.ErrorDnsDomain is not null)
                {
                    instance.ErrorDnsDomain = instance.ErrorDnsDomain;
                }
            }
        }

        /// <summary>
        /// Every bound property key plus ConfigurationKey. With validation on, a typo among the
        /// server names is reported before any property is written.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixQueryProcessorOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "StandardServerIPv4Primary", "StandardServerIPv4Secondary", "StandardServerIPv6Primary", "StandardServerIPv6Secondary", "TlsServerIPv4PrimaryHostname", "TlsServerIPv4Primary", "TlsServerIPv4SecondaryHostname", "TlsServerIPv4Secondary", "TlsServerIPv6PrimaryHostname", "TlsServerIPv6Primary", "TlsServerIPv6SecondaryHostname", "TlsServerIPv6Secondary", "PingDnsDomain", "UnknownDnsDomain", "ErrorDnsDomain" });

        /// <summary>
        /// Mixes verbatim strings, a Guid, a string list, a long and a bool. ClientId goes through
        /// Guid.Parse, SiteId through ParseLong and IsRegistered through ParseBool. Each is skipped
        /// when its value is empty, and CustomTags is rebuilt only when its section has children.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixRegistrationOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixRegistrationOptions), s_configKeys_SellalixRegistrationOptions, configuration, binderOptions);

            if (configuration["SiteKey"] is string value88)
            {
                instance.SiteKey = value88;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.SiteKey is not null)
                {
                    instance.SiteKey = instance.SiteKey;
                }
            }
            if (configuration["ClientId"] is string value89 && !string.IsNullOrEmpty(value89))
            {
                // Guid.Parse accepts the 32 hex digits with or without hyphens, and inside braces
                // or parentheses. Any other length or character throws InvalidOperationException
                // with the ClientId path.
                instance.ClientId = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemGuid(value89, configuration.GetSection("ClientId").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ClientId = instance.ClientId;
            }
            if (configuration["CustomHostname"] is string value90)
            {
                instance.CustomHostname = value90;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.CustomHostname is not null)
                {
                    instance.CustomHostname = instance.CustomHostname;
                }
            }
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("CustomTags")) is global::Microsoft.Extensions.Configuration.IConfiguration section13)
            {
                // Existing tags first, configured tags appended. Duplicates are kept.
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.CustomTags is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.CustomTags);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section13, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.CustomTags = local;
            }
            else instance.CustomTags = instance.CustomTags;
            if (configuration["SiteId"] is string value91 && !string.IsNullOrEmpty(value91))
            {
                // SiteId is an Int64, so values beyond the Int32 range bind without overflow.
                instance.SiteId = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseLong(value91, configuration.GetSection("SiteId").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.SiteId = instance.SiteId;
            }
            if (configuration["IsRegistered"] is string value92 && !string.IsNullOrEmpty(value92))
            {
                instance.IsRegistered = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value92, configuration.GetSection("IsRegistered").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.IsRegistered = instance.IsRegistered;
            }
            if (configuration["DeviceId"] is string value93)
            {
                instance.DeviceId = value93;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.DeviceId is not null)
                {
                    instance.DeviceId = instance.DeviceId;
                }
            }
        }

        /// <summary>
        /// Seven property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixRegistrationOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "SiteKey", "ClientId", "CustomHostname", "CustomTags", "SiteId", "IsRegistered", "DeviceId" });

        /// <summary>
        /// Five TimeSpans, each parsed only when non-empty. "00:01:30" gives ninety seconds. A
        /// leading minus, as in "-00:00:05", produces a negative span, which is accepted here
        /// without a sign check.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixServiceMonitoringOptions), s_configKeys_SellalixServiceMonitoringOptions, configuration, binderOptions);

            if (configuration["Interval"] is string value94 && !string.IsNullOrEmpty(value94))
            {
                instance.Interval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value94, configuration.GetSection("Interval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.Interval = instance.Interval;
            }
            if (configuration["RemediationGracePeriod"] is string value95 && !string.IsNullOrEmpty(value95))
            {
                instance.RemediationGracePeriod = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value95, configuration.GetSection("RemediationGracePeriod").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.RemediationGracePeriod = instance.RemediationGracePeriod;
            }
            if (configuration["ServiceQueryTimeout"] is string value96 && !string.IsNullOrEmpty(value96))
            {
                instance.ServiceQueryTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value96, configuration.GetSection("ServiceQueryTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ServiceQueryTimeout = instance.ServiceQueryTimeout;
            }
            if (configuration["RemediationTimeout"] is string value97 && !string.IsNullOrEmpty(value97))
            {
                instance.RemediationTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value97, configuration.GetSection("RemediationTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.RemediationTimeout = instance.RemediationTimeout;
            }
            if (configuration["BootTimeGracePeriod"] is string value98 && !string.IsNullOrEmpty(value98))
            {
                instance.BootTimeGracePeriod = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value98, configuration.GetSection("BootTimeGracePeriod").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.BootTimeGracePeriod = instance.BootTimeGracePeriod;
            }
        }

        /// <summary>
        /// Five property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixServiceMonitoringOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "Interval", "RemediationGracePeriod", "ServiceQueryTimeout", "RemediationTimeout", "BootTimeGracePeriod" });

        /// <summary>
        /// One bool and two domain-name strings. The strings are taken verbatim, and the bool must
        /// be true or false in any case.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixStatusApiOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixStatusApiOptions), s_configKeys_SellalixStatusApiOptions, configuration, binderOptions);

            if (configuration["EnableLegacyDnsStatusApi"] is string value99 && !string.IsNullOrEmpty(value99))
            {
                instance.EnableLegacyDnsStatusApi = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value99, configuration.GetSection("EnableLegacyDnsStatusApi").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.EnableLegacyDnsStatusApi = instance.EnableLegacyDnsStatusApi;
            }
            if (configuration["LegacyDnsLocalDomainsDomainName"] is string value100)
            {
                instance.LegacyDnsLocalDomainsDomainName = value100;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.LegacyDnsLocalDomainsDomainName is not null)
                {
                    instance.LegacyDnsLocalDomainsDomainName = instance.LegacyDnsLocalDomainsDomainName;
                }
            }
            if (configuration["LegacyDnsStatusDomainName"] is string value101)
            {
                instance.LegacyDnsStatusDomainName = value101;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.LegacyDnsStatusDomainName is not null)
                {
                    instance.LegacyDnsStatusDomainName = instance.LegacyDnsStatusDomainName;
                }
            }
        }

        /// <summary>
        /// Three property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixStatusApiOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "EnableLegacyDnsStatusApi", "LegacyDnsLocalDomainsDomainName", "LegacyDnsStatusDomainName" });

        /// <summary>
        /// Three TimeSpans. For instance, "1.00:00:00" gives one day and "00:15:00" gives fifteen
        /// minutes. An empty value keeps the current interval.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixSynchronizationOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixSynchronizationOptions), s_configKeys_SellalixSynchronizationOptions, configuration, binderOptions);

            if (configuration["ConfigurationSyncInterval"] is string value102 && !string.IsNullOrEmpty(value102))
            {
                instance.ConfigurationSyncInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value102, configuration.GetSection("ConfigurationSyncInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ConfigurationSyncInterval = instance.ConfigurationSyncInterval;
            }
            if (configuration["UserSyncInterval"] is string value103 && !string.IsNullOrEmpty(value103))
            {
                instance.UserSyncInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value103, configuration.GetSection("UserSyncInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UserSyncInterval = instance.UserSyncInterval;
            }
            if (configuration["DeviceFeatureSubModelForceSyncInterval"] is string value104 && !string.IsNullOrEmpty(value104))
            {
                instance.DeviceFeatureSubModelForceSyncInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value104, configuration.GetSection("DeviceFeatureSubModelForceSyncInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.DeviceFeatureSubModelForceSyncInterval = instance.DeviceFeatureSubModelForceSyncInterval;
            }
        }

        /// <summary>
        /// Three property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixSynchronizationOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "ConfigurationSyncInterval", "UserSyncInterval", "DeviceFeatureSubModelForceSyncInterval" });

        /// <summary>
        /// Binds a distinguished-name string, two validity values parsed as TimeSpans, a network
        /// list, several bools, a timeout, an interval and two listening addresses. The NotBefore
        /// and NotAfter values go through TimeSpan.Parse, so they must be durations like
        /// "1.00:00:00"; a calendar date string throws InvalidOperationException.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixTransparentProxyOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixTransparentProxyOptions), s_configKeys_SellalixTransparentProxyOptions, configuration, binderOptions);

            if (configuration["CertificateAuthorityDistinguishedName"] is string value105)
            {
                instance.CertificateAuthorityDistinguishedName = value105;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.CertificateAuthorityDistinguishedName is not null)
                {
                    instance.CertificateAuthorityDistinguishedName = instance.CertificateAuthorityDistinguishedName;
                }
            }
            if (configuration["CertificateAuthorityNotBeforeTime"] is string value106 && !string.IsNullOrEmpty(value106))
            {
                instance.CertificateAuthorityNotBeforeTime = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value106, configuration.GetSection("CertificateAuthorityNotBeforeTime").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.CertificateAuthorityNotBeforeTime = instance.CertificateAuthorityNotBeforeTime;
            }
            if (configuration["CertificateAuthorityNotAfterTime"] is string value107 && !string.IsNullOrEmpty(value107))
            {
                instance.CertificateAuthorityNotAfterTime = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value107, configuration.GetSection("CertificateAuthorityNotAfterTime").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.CertificateAuthorityNotAfterTime = instance.CertificateAuthorityNotAfterTime;
            }
            // BlockPageNetworks entries stay strings. The list grows by the children, placed after
            // its existing items.
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("BlockPageNetworks")) is global::Microsoft.Extensions.Configuration.IConfiguration section14)
            {
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.BlockPageNetworks is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.BlockPageNetworks);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section14, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.BlockPageNetworks = local;
            }
            else instance.BlockPageNetworks = instance.BlockPageNetworks;
            // Each bool in this group is parsed only when non-empty, so an empty value keeps the
            // current flag instead of reading as false.
            if (configuration["UsePrecheck"] is string value108 && !string.IsNullOrEmpty(value108))
            {
                instance.UsePrecheck = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value108, configuration.GetSection("UsePrecheck").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UsePrecheck = instance.UsePrecheck;
            }
            if (configuration["ResponseTimeout"] is string value109 && !string.IsNullOrEmpty(value109))
            {
                instance.ResponseTimeout = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value109, configuration.GetSection("ResponseTimeout").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ResponseTimeout = instance.ResponseTimeout;
            }
            if (configuration["IncludeLocalResolverEdns0Records"] is string value110 && !string.IsNullOrEmpty(value110))
            {
                instance.IncludeLocalResolverEdns0Records = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value110, configuration.GetSection("IncludeLocalResolverEdns0Records").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.IncludeLocalResolverEdns0Records = instance.IncludeLocalResolverEdns0Records;
            }
            if (configuration["PrecheckRespectEmptyResponsesAsAdvertising"] is string value111 && !string.IsNullOrEmpty(value111))
            {
                instance.PrecheckRespectEmptyResponsesAsAdvertising = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value111, configuration.GetSection("PrecheckRespectEmptyResponsesAsAdvertising").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.PrecheckRespectEmptyResponsesAsAdvertising = instance.PrecheckRespectEmptyResponsesAsAdvertising;
            }
            if (configuration["PrecheckFailOpen"] is string value112 && !string.IsNullOrEmpty(value112))
            {
                instance.PrecheckFailOpen = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value112, configuration.GetSection("PrecheckFailOpen").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.PrecheckFailOpen = instance.PrecheckFailOpen;
            }
            if (configuration["NetworkInformationRefreshInterval"] is string value113 && !string.IsNullOrEmpty(value113))
            {
                instance.NetworkInformationRefreshInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value113, configuration.GetSection("NetworkInformationRefreshInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.NetworkInformationRefreshInterval = instance.NetworkInformationRefreshInterval;
            }
            if (configuration["UsePolicyServiceForPreCheck"] is string value114 && !string.IsNullOrEmpty(value114))
            {
                instance.UsePolicyServiceForPreCheck = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value114, configuration.GetSection("UsePolicyServiceForPreCheck").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UsePolicyServiceForPreCheck = instance.UsePolicyServiceForPreCheck;
            }
            // Listening addresses are copied as text and may be set to an empty string.
            if (configuration["ListeningAddressIPv4"] is string value115)
            {
                instance.ListeningAddressIPv4 = value115;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.ListeningAddressIPv4 is not null)
                {
                    instance.ListeningAddressIPv4 = instance.ListeningAddressIPv4;
                }
            }
            if (configuration["ListeningAddressIPv6"] is string value116)
            {
                instance.ListeningAddressIPv6 = value116;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.ListeningAddressIPv6 is not null)
                {
                    instance.ListeningAddressIPv6 = instance.ListeningAddressIPv6;
                }
            }
        }

        /// <summary>
        /// Every bound property key plus ConfigurationKey. Case is ignored, so "useprecheck" passes
        /// validation.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixTransparentProxyOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "CertificateAuthorityDistinguishedName", "CertificateAuthorityNotBeforeTime", "CertificateAuthorityNotAfterTime", "BlockPageNetworks", "UsePrecheck", "ResponseTimeout", "IncludeLocalResolverEdns0Records", "PrecheckRespectEmptyResponsesAsAdvertising", "PrecheckFailOpen", "NetworkInformationRefreshInterval", "UsePolicyServiceForPreCheck", "ListeningAddressIPv4", "ListeningAddressIPv6" });

        /// <summary>
        /// Bools use ParseBool, intervals use TimeSpan.Parse, and the header titles and icon name
        /// are copied verbatim. Each absent key leaves its property at the instance's current
        /// value.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixTrayIconOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixTrayIconOptions), s_configKeys_SellalixTrayIconOptions, configuration, binderOptions);

            if (configuration["ManualExitEnabled"] is string value117 && !string.IsNullOrEmpty(value117))
            {
                instance.ManualExitEnabled = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value117, configuration.GetSection("ManualExitEnabled").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ManualExitEnabled = instance.ManualExitEnabled;
            }
            if (configuration["TrayIconName"] is string value118)
            {
                instance.TrayIconName = value118;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.TrayIconName is not null)
                {
                    instance.TrayIconName = instance.TrayIconName;
                }
            }
            if (configuration["StatusUpdateInterval"] is string value119 && !string.IsNullOrEmpty(value119))
            {
                instance.StatusUpdateInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value119, configuration.GetSection("StatusUpdateInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.StatusUpdateInterval = instance.StatusUpdateInterval;
            }
            // Enabled and ManualExitEnabled are distinct keys, each parsed on its own.
            if (configuration["Enabled"] is string value120 && !string.IsNullOrEmpty(value120))
            {
                instance.Enabled = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value120, configuration.GetSection("Enabled").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.Enabled = instance.Enabled;
            }
            if (configuration["AgentSectionHeaderTitle"] is string value121)
            {
                instance.AgentSectionHeaderTitle = value121;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.AgentSectionHeaderTitle is not null)
                {
                    instance.AgentSectionHeaderTitle = instance.AgentSectionHeaderTitle;
                }
            }
            if (configuration["VpnSectionHeaderTitle"] is string value122)
            {
                instance.VpnSectionHeaderTitle = value122;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.VpnSectionHeaderTitle is not null)
                {
                    instance.VpnSectionHeaderTitle = instance.VpnSectionHeaderTitle;
                }
            }
            if (configuration["ProcessMonitoringInterval"] is string value123 && !string.IsNullOrEmpty(value123))
            {
                instance.ProcessMonitoringInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value123, configuration.GetSection("ProcessMonitoringInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.ProcessMonitoringInterval = instance.ProcessMonitoringInterval;
            }
            if (configuration["UseClassicTray"] is string value124 && !string.IsNullOrEmpty(value124))
            {
                instance.UseClassicTray = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value124, configuration.GetSection("UseClassicTray").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UseClassicTray = instance.UseClassicTray;
            }
        }

        /// <summary>
        /// Every bound property key plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixTrayIconOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "ManualExitEnabled", "TrayIconName", "StatusUpdateInterval", "Enabled", "AgentSectionHeaderTitle", "VpnSectionHeaderTitle", "ProcessMonitoringInterval", "UseClassicTray" });

        /// <summary>
        /// UpdateInterval is a TimeSpan, DownloadRetries an int, CertificateIssuer a string list
        /// and InstallARPSystemComponent a plain string. Because the last is a string, a value like
        /// "true" is stored as the text "true" and is not checked as a bool.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixUpdateOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixUpdateOptions), s_configKeys_SellalixUpdateOptions, configuration, binderOptions);

            if (configuration["UpdateInterval"] is string value125 && !string.IsNullOrEmpty(value125))
            {
                instance.UpdateInterval = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseSystemTimeSpan(value125, configuration.GetSection("UpdateInterval").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UpdateInterval = instance.UpdateInterval;
            }
            if (configuration["DownloadRetries"] is string value126 && !string.IsNullOrEmpty(value126))
            {
                instance.DownloadRetries = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseInt(value126, configuration.GetSection("DownloadRetries").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.DownloadRetries = instance.DownloadRetries;
            }
            // Issuer names are appended after any existing entries in a new List<string>.
            if (global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.AsConfigWithChildren(configuration.GetSection("CertificateIssuer")) is global::Microsoft.Extensions.Configuration.IConfiguration section15)
            {
                global::System.Collections.Generic.IReadOnlyCollection<string> local = instance.CertificateIssuer is null ? new global::System.Collections.Generic.List<string>() : new global::System.Collections.Generic.List<string>(instance.CertificateIssuer);
                global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.BindCore(section15, ref local, defaultValueIfNotFound: false, binderOptions);
                instance.CertificateIssuer = local;
            }
            else instance.CertificateIssuer = instance.CertificateIssuer;
            if (configuration["InstallARPSystemComponent"] is string value127)
            {
                instance.InstallARPSystemComponent = value127;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.InstallARPSystemComponent is not null)
                {
                    instance.InstallARPSystemComponent = instance.InstallARPSystemComponent;
                }
            }
        }

        /// <summary>
        /// Four property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixUpdateOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "UpdateInterval", "DownloadRetries", "CertificateIssuer", "InstallARPSystemComponent" });

        /// <summary>
        /// Binds two enum types, bools and strings. TransportProtocol and
        /// UserTransportProtocolOverride share the TransportProtocol enum but are parsed
        /// independently, so setting one never changes the other.
        /// </summary>
        public static void BindCore(global::Microsoft.Extensions.Configuration.IConfiguration configuration, ref global::DraraRel.Configuration.Options.SellalixVpnOptions instance, bool defaultValueIfNotFound, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ValidateConfigurationKeys(typeof(global::DraraRel.Configuration.Options.SellalixVpnOptions), s_configKeys_SellalixVpnOptions, configuration, binderOptions);

            if (configuration["VpnSettingsStateMode"] is string value128 && !string.IsNullOrEmpty(value128))
            {
                // Enum parsing ignores case and accepts digit strings as raw numeric values.
                instance.VpnSettingsStateMode = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseEnum<global::DraraRel.Configuration.Enums.VpnSettingsStateMode>(value128, configuration.GetSection("VpnSettingsStateMode").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.VpnSettingsStateMode = instance.VpnSettingsStateMode;
            }
            if (configuration["VpnSettingsStateModeFriendlyName"] is string value129)
            {
                instance.VpnSettingsStateModeFriendlyName = value129;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.VpnSettingsStateModeFriendlyName is not null)
                {
                    instance.VpnSettingsStateModeFriendlyName = instance.VpnSettingsStateModeFriendlyName;
                }
            }
            if (configuration["IsEnabled"] is string value130 && !string.IsNullOrEmpty(value130))
            {
                instance.IsEnabled = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value130, configuration.GetSection("IsEnabled").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.IsEnabled = instance.IsEnabled;
            }
            if (configuration["ProviderName"] is string value131)
            {
                instance.ProviderName = value131;
            }
            else if (defaultValueIfNotFound)
            {
                if (instance.ProviderName is not null)
                {
                    instance.ProviderName = instance.ProviderName;
                }
            }
            if (configuration["TransportProtocol"] is string value132 && !string.IsNullOrEmpty(value132))
            {
                instance.TransportProtocol = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseEnum<global::DraraRel.Configuration.Enums.TransportProtocol>(value132, configuration.GetSection("TransportProtocol").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.TransportProtocol = instance.TransportProtocol;
            }
            if (configuration["UserTransportProtocolOverride"] is string value133 && !string.IsNullOrEmpty(value133))
            {
                instance.UserTransportProtocolOverride = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseEnum<global::DraraRel.Configuration.Enums.TransportProtocol>(value133, configuration.GetSection("UserTransportProtocolOverride").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.UserTransportProtocolOverride = instance.UserTransportProtocolOverride;
            }
            if (configuration["AllowUserTransportOverride"] is string value134 && !string.IsNullOrEmpty(value134))
            {
                instance.AllowUserTransportOverride = global::Microsoft.Extensions.Configuration.Binder.SourceGeneration.BinderExtensions.ParseBool(value134, configuration.GetSection("AllowUserTransportOverride").Path);
            }
            else if (defaultValueIfNotFound)
            {
                instance.AllowUserTransportOverride = instance.AllowUserTransportOverride;
            }
        }

        /// <summary>
        /// Seven property keys plus ConfigurationKey.
        /// </summary>
        private static readonly global::System.Lazy<global::System.Collections.Generic.HashSet<string>> s_configKeys_SellalixVpnOptions =
            new(static () => new(global::System.StringComparer.OrdinalIgnoreCase) { "ConfigurationKey", "VpnSettingsStateMode", "VpnSettingsStateModeFriendlyName", "IsEnabled", "ProviderName", "TransportProtocol", "UserTransportProtocolOverride", "AllowUserTransportOverride" });

        /// <summary>
        /// Runs only when BinderOptions exist with ErrorOnUnknownConfiguration set; otherwise
        /// unknown keys are ignored silently. It collects every unknown child key before throwing,
        /// so one exception lists them all. Example: children BaseUrl, Timeout and Retries checked
        /// against the Api key set give a message ending with 'Timeout', 'Retries'.
        /// </summary>
        public static void ValidateConfigurationKeys(global::System.Type type, global::System.Lazy<global::System.Collections.Generic.HashSet<string>> keys, global::Microsoft.Extensions.Configuration.IConfiguration configuration, global::Microsoft.Extensions.Configuration.BinderOptions? binderOptions)
        {
            // The pattern "is true" treats a null binderOptions the same as false, so no check
            // runs when no options action was given.
            if (binderOptions?.ErrorOnUnknownConfiguration is true)
            {
                global::System.Collections.Generic.List<string>? temp = null;

                // Only immediate children are compared. Keys nested below a list or object are not
                // examined here.
                foreach (global::Microsoft.Extensions.Configuration.IConfigurationSection section in configuration.GetChildren())
                {
                    // Reading keys.Value builds the HashSet on first use. The default Lazy mode
                    // runs the factory once even when several threads bind at the same time, and
                    // every later call reuses the set.
                    if (!keys.Value.Contains(section.Key))
                    {
                        (temp ??= []).Add($"'{section.Key}'");
                    }
                }

                // temp stays null when every key is known, so the common case allocates nothing
                // and falls through.
                if (temp is not null)
                {
                    // The message names the option, the target type and the quoted unknown keys
                    // joined by commas.
                    throw new global::System.InvalidOperationException($"'{nameof(global::Microsoft.Extensions.Configuration.BinderOptions.ErrorOnUnknownConfiguration)}' was set on the provided {nameof(global::Microsoft.Extensions.Configuration.BinderOptions)}, but the following properties were not found on the instance of {type}: {string.Join(", ", temp!)}");
                }
            }
        }

        /// <summary>
        /// Tells an absent section from one that carries data. It returns true for a section with a
        /// non-null value, including an empty string, or with at least one child. BindCoreMain uses
        /// it to return before validation when there is nothing to bind.
        /// </summary>
        public static bool HasValueOrChildren(global::Microsoft.Extensions.Configuration.IConfiguration configuration)
        {
            // An IConfigurationRoot is not an IConfigurationSection. For a root, the cast yields
            // null and the decision falls to the children check.
            if ((configuration as global::Microsoft.Extensions.Configuration.IConfigurationSection)?.Value is not null)
            {
                return true;
            }

            return AsConfigWithChildren(configuration) is not null;
        }

        /// <summary>
        /// Returns the same configuration object when it has at least one child, else null, so
        /// callers use the result both as a test and as the section to bind. The loop returns on
        /// the first child and never enumerates the rest.
        /// </summary>
        public static global::Microsoft.Extensions.Configuration.IConfiguration? AsConfigWithChildren(global::Microsoft.Extensions.Configuration.IConfiguration configuration)
        {
            foreach (global::Microsoft.Extensions.Configuration.IConfigurationSection _ in configuration.GetChildren())
            {
                return configuration;
            }

            return null;
        }

        /// <summary>
        /// Turns the optional action into BinderOptions. A new instance is created on each call, so
        /// the action always starts from default settings and no state carries over between binds.
        /// Of its settings, only ErrorOnUnknownConfiguration is read by the code here, and
        /// BindNonPublicProperties is rejected.
        /// </summary>
        public static global::Microsoft.Extensions.Configuration.BinderOptions? GetBinderOptions(global::System.Action<global::Microsoft.Extensions.Configuration.BinderOptions>? configureOptions)
        {
            if (configureOptions is null)
            {
                return null;
            }

            var binderOptions = new global::Microsoft.Extensions.Configuration.BinderOptions();
            configureOptions(binderOptions);

            // Checked after the action runs. An action that turns this on makes every bind fail
            // with NotSupportedException, whichever options type is being bound.
            if (binderOptions.BindNonPublicProperties)
            {
                throw new global::System.NotSupportedException($"The configuration binding source generator does not support '{nameof(global::Microsoft.Extensions.Configuration.BinderOptions)}.{nameof(global::Microsoft.Extensions.Configuration.BinderOptions.BindNonPublicProperties)}'.");
            }

            return binderOptions;
        }

        /// <summary>
        /// Every Parse helper has the same shape: convert value, and on any exception throw an
        /// InvalidOperationException that names path and the target type, keeping the original as
        /// InnerException. Callers pass only non-empty text.
        /// </summary>
        public static T ParseEnum<T>(string value, string path) where T : struct
        {
            try
            {
                // ignoreCase accepts member names in any case. Digit strings are accepted as
                // numeric values even when no member has that value, and comma-separated names are
                // combined into one value.
                return (T)global::System.Enum.Parse(typeof(T), value, ignoreCase: true);
            }
            catch (global::System.Exception ex)
            {
                throw new global::System.InvalidOperationException($"Failed to convert configuration value at '{path}' to type '{typeof(T)}'.", ex);
            }
        }

        public static int ParseInt(string value, string path)
        {
            try
            {
                // NumberStyles.Integer allows surrounding whitespace and a leading sign, so " -5 "
                // gives -5. Decimals, thousands separators and values above 2147483647 throw
                // FormatException or OverflowException, which are then wrapped.
                return int.Parse(value, global::System.Globalization.NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (global::System.Exception ex)
            {
                throw new global::System.InvalidOperationException($"Failed to convert configuration value at '{path}' to type '{typeof(int)}'.", ex);
            }
        }

        public static global::System.TimeSpan ParseSystemTimeSpan(string value, string path)
        {
            try
            {
                // Uses the invariant culture, so parsing does not depend on the machine's locale.
                // Accepted forms include "hh:mm", "hh:mm:ss", "d.hh:mm:ss" and "hh:mm:ss.fffffff".
                // A lone integer is read as days, so "10" is ten days, not ten seconds.
                return global::System.TimeSpan.Parse(value, global::System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (global::System.Exception ex)
            {
                throw new global::System.InvalidOperationException($"Failed to convert configuration value at '{path}' to type '{typeof(global::System.TimeSpan)}'.", ex);
            }
        }

        public static bool ParseBool(string value, string path)
        {
            try
            {
                // bool.Parse is culture-independent and accepts only the words true and false, in
                // any case, with surrounding whitespace trimmed.
                return bool.Parse(value);
            }
            catch (global::System.Exception ex)
            {
                throw new global::System.InvalidOperationException($"Failed to convert configuration value at '{path}' to type '{typeof(bool)}'.", ex);
            }
        }

        public static long ParseLong(string value, string path)
        {
            try
            {
                // Same rules as ParseInt but for Int64, so the upper limit is 9223372036854775807.
                return long.Parse(value, global::System.Globalization.NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (global::System.Exception ex)
            {
                throw new global::System.InvalidOperationException($"Failed to convert configuration value at '{path}' to type '{typeof(long)}'.", ex);
            }
        }

        public static ushort ParseUshort(string value, string path)
        {
            try
            {
                // The range is 0 to 65535. "-1" and "65536" both throw OverflowException, which is
                // wrapped like any other failure.
                return ushort.Parse(value, global::System.Globalization.NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (global::System.Exception ex)
            {
                throw new global::System.InvalidOperationException($"Failed to convert configuration value at '{path}' to type '{typeof(ushort)}'.", ex);
            }
        }

        public static global::System.Uri ParseSystemUri(string value, string path)
        {
            try
            {
                // UriKind.RelativeOrAbsolute lets values without a scheme become relative Uri
                // objects. Text that forms neither kind throws UriFormatException, which is
                // wrapped with the element path.
                return new global::System.Uri(value, global::System.UriKind.RelativeOrAbsolute);
            }
            catch (global::System.Exception ex)
            {
                throw new global::System.InvalidOperationException($"Failed to convert configuration value at '{path}' to type '{typeof(global::System.Uri)}'.", ex);
            }
        }

        public static global::System.Guid ParseSystemGuid(string value, string path)
        {
            try
            {
                // Guid.Parse tries the hyphenated, plain-digit, braced, parenthesized and
                // hex-group forms. Anything else throws FormatException, which is wrapped with the
                // path.
                return global::System.Guid.Parse(value);
            }
            catch (global::System.Exception ex)
            {
                throw new global::System.InvalidOperationException($"Failed to convert configuration value at '{path}' to type '{typeof(global::System.Guid)}'.", ex);
            }
        }
    }
}

/*
 * Wires the configuration library into dependency injection. A single extension turns
 * IConfiguration sections into options registrations for twenty-five options types, then adds
 * post-configure steps for five of them. Binding goes through the source-generated
 * BinderExtensions, so the binding code for each type is produced at build time instead of by
 * reflection.
 */
using DraraRel.Configuration.Internal.PostConfigureOptions;
using DraraRel.Configuration.Options;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Binder.SourceGeneration;
using Microsoft.Extensions.Options;

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Declared in the Microsoft.Extensions.DependencyInjection namespace so AddDraraRelOptions is in
/// scope wherever the framework's own IServiceCollection extensions are.
/// </summary>
public static class IServiceCollectionExtensions
{
    /// <summary>
    /// Binds each of the agent's common options to its ConfigurationKey section through the generated binder, and
    /// registers the post-configure steps that complete them.
    /// </summary>
    public static IServiceCollection AddDraraRelOptions(this IServiceCollection services, IConfiguration configuration)
    {
        // GetSection never returns null: a missing section is empty, so that options type keeps
        // its property defaults. Because a configuration section is passed, IOptionsMonitor also
        // sees reloads of the underlying configuration.
        BinderExtensions.Configure<SellalixActiveUsersOptions>(services, configuration.GetSection(SellalixActiveUsersOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixApiOptions>(services, configuration.GetSection(SellalixApiOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixBlockPageOptions>(services, configuration.GetSection(SellalixBlockPageOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixComplianceOptions>(services, configuration.GetSection(SellalixComplianceOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixCyberSightOptions>(services, configuration.GetSection(SellalixCyberSightOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixDiagnosticsOptions>(services, configuration.GetSection(SellalixDiagnosticsOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixFilteringOptions>(services, configuration.GetSection(SellalixFilteringOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixFilteringTechnologyOptions>(services, configuration.GetSection(SellalixFilteringTechnologyOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixIpcOptions>(services, configuration.GetSection(SellalixIpcOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixLocalDomainsOptions>(services, configuration.GetSection(SellalixLocalDomainsOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixLogCachingOptions>(services, configuration.GetSection(SellalixLogCachingOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixLogOptions>(services, configuration.GetSection(SellalixLogOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixLoopbackProxyOptions>(services, configuration.GetSection(SellalixLoopbackProxyOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixMessageProcessorOptions>(services, configuration.GetSection(SellalixMessageProcessorOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixNtpTimeProviderOptions>(services, configuration.GetSection(SellalixNtpTimeProviderOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixPolicyServiceOptions>(services, configuration.GetSection(SellalixPolicyServiceOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixQueryProcessorOptions>(services, configuration.GetSection(SellalixQueryProcessorOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixRegistrationOptions>(services, configuration.GetSection(SellalixRegistrationOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixServiceMonitoringOptions>(services, configuration.GetSection(SellalixServiceMonitoringOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixStatusApiOptions>(services, configuration.GetSection(SellalixStatusApiOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixSynchronizationOptions>(services, configuration.GetSection(SellalixSynchronizationOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixTransparentProxyOptions>(services, configuration.GetSection(SellalixTransparentProxyOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixTrayIconOptions>(services, configuration.GetSection(SellalixTrayIconOptions.ConfigurationKey));
        BinderExtensions.Configure<SellalixUpdateOptions>(services, configuration.GetSection(SellalixUpdateOptions.ConfigurationKey));
        // Each section key comes from the type's ConfigurationKey constant, so changing a key
        // moves where that type's settings are read in every configuration source.
        BinderExtensions.Configure<SellalixVpnOptions>(services, configuration.GetSection(SellalixVpnOptions.ConfigurationKey));

        // Post-configure steps run after every Configure for their type, whatever the registration
        // order, so they see the bound values. AddSingleton adds rather than replaces, so calling
        // AddDraraRelOptions twice registers each step twice and runs it twice.
        services.AddSingleton<IPostConfigureOptions<SellalixLocalDomainsOptions>, SellalixLocalDomainOptionsPostConfigureOptions>();
        services.AddSingleton<IPostConfigureOptions<SellalixLoopbackProxyOptions>, SellalixLoopbackProxyOptionsPostConfigureOptions>();
        services.AddSingleton<IPostConfigureOptions<SellalixRegistrationOptions>, SellalixRegistrationOptionsPostConfigureOptions>();
        services.AddSingleton<IPostConfigureOptions<SellalixTransparentProxyOptions>, SellalixTransparentProxyOptionsPostConfigureOptions>();
        services.AddSingleton<IPostConfigureOptions<SellalixUpdateOptions>, SellalixUpdateOptionsPostConfigureOptions>();
        return services;
    }
}

/*
 * Registers IPC client support with a dependency injection container. Each public method forwards
 * to a private core that adds the client factory and a named options instance bound to the
 * configuration section for that name, so both clients can be registered side by side with
 * separate settings.
 */
using DraraRel.Configuration.Options;
using DraraRel.Ipc;
using DraraRel.Ipc.Internal.Factories;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Microsoft.Extensions.DependencyInjection;

public static class ServiceCollectionExtensions
{
    public static void AddTrayIconClient(this IServiceCollection services)
    {
        AddTrayIconClientCore(services);
    }

    private static void AddTrayIconClientCore(this IServiceCollection services)
    {
        // TryAdd skips this when a factory is already registered, so calling both methods adds it
        // only once.
        services.TryAddTransient<IIpcClientFactory, IpcClientFactory>();
        services.AddOptions<SellalixIpcOptions>(IpcClientFactory.FilteringService)
            .BindConfiguration(IpcClientFactory.SectionOf(IpcClientFactory.FilteringService));
    }

    public static void AddServiceManagerClient(this IServiceCollection services)
    {
        AddServiceManagerClientCore(services);
    }

    private static void AddServiceManagerClientCore(this IServiceCollection services)
    {
        services.TryAddTransient<IIpcClientFactory, IpcClientFactory>();
        services.AddOptions<SellalixIpcOptions>(IpcClientFactory.ServiceManager)
            .BindConfiguration(IpcClientFactory.SectionOf(IpcClientFactory.ServiceManager));
    }
}

using System.Threading;
using System.Threading.Tasks;
using DraraRel.Configuration.Options;
using DraraRel.Ipc.Internal.Clients;
using Microsoft.Extensions.Options;

namespace DraraRel.Ipc.Internal.Factories;

/// <summary>
/// Creates each service's client from its own named <see cref="SellalixIpcOptions"/>, bound from the IPC section's
/// subsection of the same name: the pipe's name and the time allowed for an answer.
/// </summary>
internal class IpcClientFactory : IIpcClientFactory
{
    public const string FilteringService = nameof(FilteringService);
    public const string ServiceManager = nameof(ServiceManager);

    private readonly IOptionsMonitor<SellalixIpcOptions> _ipcOptionsMonitor;

    public IpcClientFactory(IOptionsMonitor<SellalixIpcOptions> ipcOptionsMonitor)
    {
        _ipcOptionsMonitor = ipcOptionsMonitor;
    }

    public Task<IFilteringServiceIpcClient> CreateFilteringServiceIpcClientAsync(CancellationToken cancellationToken = default) =>
        Task.FromResult<IFilteringServiceIpcClient>(new FilteringServiceIpcClient(_ipcOptionsMonitor.Get(FilteringService)));

    public Task<IServiceManagerIpcClient> CreateServiceManagerIpcClientAsync(CancellationToken cancellationToken = default) =>
        Task.FromResult<IServiceManagerIpcClient>(new ServiceManagerIpcClient(_ipcOptionsMonitor.Get(ServiceManager)));

    public static string SectionOf(string serviceName) => $"{SellalixIpcOptions.ConfigurationKey}:{serviceName}";
}

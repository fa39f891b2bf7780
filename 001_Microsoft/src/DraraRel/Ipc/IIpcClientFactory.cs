using System.Threading;
using System.Threading.Tasks;

namespace DraraRel.Ipc;

/// <summary>
/// Creates the clients of the agent's services, each talking to its service over the service's named pipe.
/// </summary>
public interface IIpcClientFactory
{
    Task<IFilteringServiceIpcClient> CreateFilteringServiceIpcClientAsync(CancellationToken cancellationToken = default);

    Task<IServiceManagerIpcClient> CreateServiceManagerIpcClientAsync(CancellationToken cancellationToken = default);
}

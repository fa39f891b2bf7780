using System.Threading;
using System.Threading.Tasks;
using DraraRel.Configuration.Enums;

namespace DraraRel.Ipc;

/// <summary>
/// The service manager's requests. Each fails with an exception when the service does not answer in time.
/// </summary>
public interface IServiceManagerIpcClient
{
    Task<IServiceManagerStatus> GetStatusAsync(CancellationToken cancellationToken = default);

    Task<bool> SetTransportProtocolAsync(TransportProtocol transportProtocol, CancellationToken cancellationToken = default);
}

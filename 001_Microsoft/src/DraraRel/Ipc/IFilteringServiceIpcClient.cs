using System.Threading;
using System.Threading.Tasks;

namespace DraraRel.Ipc;

/// <summary>
/// The filtering service's requests. Each fails with an exception when the service does not answer in time.
/// </summary>
public interface IFilteringServiceIpcClient
{
    Task<IFilteringServiceStatus> GetStatusAsync(CancellationToken cancellationToken = default);

    Task<bool> RequestVpnConnectAsync(CancellationToken cancellationToken = default);

    Task<bool> RequestVpnDisconnectAsync(CancellationToken cancellationToken = default);

    Task<LocalDomainInformation> GetLocalDomainInformationAsync(CancellationToken cancellationToken = default);

    Task<bool> SendDeviceLocationAsync(double latitude, double longitude, CancellationToken cancellationToken = default);
}

/*
 * Turns each filtering-service request into an IpcRequest carrying a command name and any
 * arguments, and hands it to the IpcClient base. Commands that only succeed or fail go through
 * SendCommandAsync and yield a bool; queries go through SendAsync with the reply type.
 */
using System.Threading;
using System.Threading.Tasks;
using DraraRel.Configuration.Options;
using DraraRel.Ipc.Internal.Messages;

namespace DraraRel.Ipc.Internal.Clients;

internal class FilteringServiceIpcClient : IpcClient, IFilteringServiceIpcClient
{
    public FilteringServiceIpcClient(SellalixIpcOptions options) : base(options)
    {
    }

    /// <summary>
    /// Awaited rather than returned directly because a Task&lt;FilteringServiceStatus&gt; is not a
    /// Task&lt;IFilteringServiceStatus&gt;; the await lets the concrete reply come back as the
    /// interface.
    /// </summary>
    public async Task<IFilteringServiceStatus> GetStatusAsync(CancellationToken cancellationToken = default) =>
        await SendAsync<FilteringServiceStatus>(new IpcRequest { Command = IpcRequest.GetStatus }, cancellationToken);

    public Task<bool> RequestVpnConnectAsync(CancellationToken cancellationToken = default) =>
        SendCommandAsync(new IpcRequest { Command = IpcRequest.RequestVpnConnect }, cancellationToken);

    public Task<bool> RequestVpnDisconnectAsync(CancellationToken cancellationToken = default) =>
        SendCommandAsync(new IpcRequest { Command = IpcRequest.RequestVpnDisconnect }, cancellationToken);

    public Task<LocalDomainInformation> GetLocalDomainInformationAsync(CancellationToken cancellationToken = default) =>
        SendAsync<LocalDomainInformation>(new IpcRequest { Command = IpcRequest.GetLocalDomainInformation }, cancellationToken);

    /// <summary>
    /// Only this request fills Latitude and Longitude; every other request leaves them null.
    /// </summary>
    public Task<bool> SendDeviceLocationAsync(double latitude, double longitude, CancellationToken cancellationToken = default) =>
        SendCommandAsync(new IpcRequest { Command = IpcRequest.SendDeviceLocation, Latitude = latitude, Longitude = longitude },
            cancellationToken);
}

/*
 * Sends the service manager's two requests through the IpcClient base: a status query whose reply
 * is read as ServiceManagerStatus and returned as the interface, and a transport-protocol change
 * that carries the protocol in the request and yields a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Options;
using DraraRel.Ipc.Internal.Messages;

namespace DraraRel.Ipc.Internal.Clients;

internal class ServiceManagerIpcClient : IpcClient, IServiceManagerIpcClient
{
    public ServiceManagerIpcClient(SellalixIpcOptions options) : base(options)
    {
    }

    public async Task<IServiceManagerStatus> GetStatusAsync(CancellationToken cancellationToken = default) =>
        await SendAsync<ServiceManagerStatus>(new IpcRequest { Command = IpcRequest.GetStatus }, cancellationToken);

    public Task<bool> SetTransportProtocolAsync(TransportProtocol transportProtocol, CancellationToken cancellationToken = default) =>
        SendCommandAsync(new IpcRequest { Command = IpcRequest.SetTransportProtocol, TransportProtocol = transportProtocol },
            cancellationToken);
}

// Part of the stand-in for the agent's filtering service and service manager (see Program.cs): a named pipe server.
using System.IO.Pipes;
using DraraRel.Configuration.Options;
using DraraRel.Ipc.Internal;
using DraraRel.Ipc.Internal.Messages;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace DraraRel.AgentServices;

/// <summary>
/// Serves one service's named pipe: one request a connection, answered by the service's handler.
/// </summary>
internal class PipeServer : BackgroundService
{
    private readonly string _serviceName;
    private readonly string _pipeName;
    private readonly Func<IpcRequest, object> _handle;
    private readonly ILogger<PipeServer> _logger;

    public PipeServer(string serviceName, Func<IpcRequest, object> handle, IServiceProvider services)
    {
        _serviceName = serviceName;
        _pipeName = services.GetRequiredService<IOptionsMonitor<SellalixIpcOptions>>().Get(serviceName).NamedPipeName!;
        _handle = handle;
        _logger = services.GetRequiredService<ILogger<PipeServer>>();
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        _logger.LogInformation("{Service} listening on pipe {Pipe}.", _serviceName, _pipeName);
        // The next instance waits before the connected one is served, so that the pipe never stands without a server.
        var pipe = NewInstance();
        while (!stoppingToken.IsCancellationRequested)
        {
            await pipe.WaitForConnectionAsync(stoppingToken);
            var connected = pipe;
            pipe = NewInstance();
            _ = ServeAsync(connected, stoppingToken);
        }
    }

    private NamedPipeServerStream NewInstance() => new(_pipeName, PipeDirection.InOut,
        NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);

    private async Task ServeAsync(NamedPipeServerStream pipe, CancellationToken cancellationToken)
    {
        using (pipe)
        {
            try
            {
                var request = await IpcChannel.ReadMessageAsync<IpcRequest>(pipe, cancellationToken);
                _logger.LogDebug("{Service} received {Command}.", _serviceName, request.Command);
                await IpcChannel.WriteMessageAsync(pipe, _handle(request), cancellationToken);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "{Service} failed to answer a request.", _serviceName);
            }
        }
    }
}

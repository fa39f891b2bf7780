/*
 * Logs one message when the host starts this service and one when it stops it. It does no other
 * work.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace DraraRel.WindowsAgent.TrayIcon.HostedServices;

internal class SimpleLoggingHostedService : IHostedService
{
    private ILogger<SimpleLoggingHostedService> _logger;

    public SimpleLoggingHostedService(ILogger<SimpleLoggingHostedService> logger)
    {
        _logger = logger;
    }

    public Task StartAsync(CancellationToken cancellationToken)
    {
        _logger.LogInformation("Starting Application.");
        // Returning an already-completed task lets the host go straight on to starting the next
        // service.
        return Task.CompletedTask;
    }
    public Task StopAsync(CancellationToken cancellationToken)
    {
        _logger.LogInformation("Stopping Application.");
        return Task.CompletedTask;
    }
}

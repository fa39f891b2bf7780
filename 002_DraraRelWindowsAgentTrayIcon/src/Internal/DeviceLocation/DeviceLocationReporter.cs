/*
 * Runs one device location push. It first takes the single-use manual-connect flag from the gate,
 * which decides whether the geolocation provider may show a permission prompt. Any coordinates it
 * gets are sent to the filtering service over IPC. If there are no coordinates, the cycle ends
 * quietly. Every exception, including cancellation, is logged at debug level, so callers never see
 * a failure.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using DraraRel.Ipc;
using Microsoft.Extensions.Logging;

namespace DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;

internal sealed class DeviceLocationReporter : IDeviceLocationReporter
{
    private readonly ILogger<DeviceLocationReporter> _logger;
    private readonly IGeolocationProvider _geolocationProvider;
    private readonly IManualConnectPromptGate _manualConnectPromptGate;
    private readonly IIpcClientFactory _ipcClientFactory;

    public DeviceLocationReporter(
        ILogger<DeviceLocationReporter> logger,
        IGeolocationProvider geolocationProvider,
        IManualConnectPromptGate manualConnectPromptGate,
        IIpcClientFactory ipcClientFactory)
    {
        _logger = logger;
        _geolocationProvider = geolocationProvider;
        _manualConnectPromptGate = manualConnectPromptGate;
        _ipcClientFactory = ipcClientFactory;
    }

    public async Task ReportAsync(CancellationToken cancellationToken)
    {
        try
        {
            // Consume the single-use user-action flag first so every early-return path
            // still clears it.
            var mayPrompt = _manualConnectPromptGate.ConsumeManualConnect();

            // mayPrompt is true only if the gate was marked within the last 30 seconds. A null
            // result covers denied access, a refused prompt and any location error.
            var coordinates = await _geolocationProvider.TryGetCoordinatesAsync(mayPrompt, cancellationToken);
            if (!coordinates.HasValue)
            {
                // No coordinates are available: do not send anything.
                return;
            }

            var (lat, lon) = coordinates.Value;
            // The factory creates a new client on each report because no client is kept in a
            // field.
            var client = await _ipcClientFactory.CreateFilteringServiceIpcClientAsync(cancellationToken);
            await client.SendDeviceLocationAsync(lat, lon, cancellationToken);
        }
        catch (Exception ex)
        {
            // A location push failure is only logged at debug level.
            _logger.LogDebug(ex, "Device location push skipped for this cycle.");
        }
    }
}

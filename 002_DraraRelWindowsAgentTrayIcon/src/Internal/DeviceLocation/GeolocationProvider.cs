using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Windows.Devices.Geolocation;
using Windows.Security.Authorization.AppCapabilityAccess;

namespace DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;

/// <summary>
/// Tray-side Windows geolocation. Coordinates are read only when location access is
/// already allowed, or when access must be requested from the user and the caller
/// permits a prompt (<c>mayPrompt: true</c>, i.e. a user-initiated connect). In every
/// other case, or on any failure, no coordinates are returned.
/// </summary>
[ExcludeFromCodeCoverage]
internal sealed class GeolocationProvider : IGeolocationProvider
{
    // Never send coordinates with more precision than this.
    private const int CoordinatePrecisionDecimals = 2;

    private readonly ILogger<GeolocationProvider> _logger;

    public GeolocationProvider(ILogger<GeolocationProvider> logger)
    {
        _logger = logger;
    }

    public async Task<(double lat, double lon)?> TryGetCoordinatesAsync(bool mayPrompt, CancellationToken cancellationToken)
    {
        try
        {
            var access = AppCapability.Create("location").CheckAccess();

            switch (access)
            {
                // Ask each time: prompt ONLY during a user-initiated connect (mayPrompt).
                case AppCapabilityAccessStatus.UserPromptRequired:
                    if (!mayPrompt)
                    {
                        break;
                    }

                    var requestStatus = await Geolocator.RequestAccessAsync().AsTask(cancellationToken);
                    if (requestStatus != GeolocationAccessStatus.Allowed)
                    {
                        // Anything but Allowed is treated like a deny: send nothing.
                        _logger.LogDebug("Location access not granted after prompt ({Status}); coordinates will not be sent.", requestStatus);
                        return null;
                    }

                    return await GetGeopositionAsync(cancellationToken);

                case AppCapabilityAccessStatus.Allowed:
                    return await GetGeopositionAsync(cancellationToken);
            }

            _logger.LogDebug("Location access status is {Status} (mayPrompt={MayPrompt}); coordinates will not be sent.", access, mayPrompt);
            return null;
        }
        catch (Exception ex)
        {
            // If coordinates cannot be obtained, nothing is sent.
            _logger.LogDebug(ex, "Failed to obtain device location; coordinates will not be sent this cycle.");
            return null;
        }
    }

    /// <summary>
    /// Reads the current device position and rounds it to
    /// <see cref="CoordinatePrecisionDecimals"/> decimals.
    /// </summary>
    private async Task<(double lat, double lon)> GetGeopositionAsync(CancellationToken cancellationToken)
    {
        var locator = new Geolocator
        {
            DesiredAccuracy = PositionAccuracy.Default
        };

        var position = await locator
            .GetGeopositionAsync(
                maximumAge: TimeSpan.FromMinutes(1),
                timeout: TimeSpan.FromSeconds(10))
            .AsTask(cancellationToken);

        var point = position.Coordinate.Point.Position;
        return (Math.Round(point.Latitude, CoordinatePrecisionDecimals),
            Math.Round(point.Longitude, CoordinatePrecisionDecimals));
    }
}

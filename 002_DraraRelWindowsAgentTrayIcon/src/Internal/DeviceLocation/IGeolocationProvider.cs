/*
 * Returns a latitude and longitude pair, or null instead of coordinates; the caller chooses
 * mayPrompt.
 */
using System.Threading;
using System.Threading.Tasks;

namespace DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;

internal interface IGeolocationProvider
{
    Task<(double lat, double lon)?> TryGetCoordinatesAsync(bool mayPrompt, CancellationToken cancellationToken);
}

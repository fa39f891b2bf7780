using System.Threading;
using System.Threading.Tasks;

namespace DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;

internal interface IDeviceLocationReporter
{
    /// <summary>
    /// Sends the device's position to the filtering service when one can be had; never throws.
    /// </summary>
    Task ReportAsync(CancellationToken cancellationToken = default);
}

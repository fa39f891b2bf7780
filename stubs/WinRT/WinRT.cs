// Stand-in for the WinRT projection (Microsoft.Windows.SDK.Contracts, not served for net48) that the tray calls:
// the device's location (Geolocator, AppCapability) and the OS's UI settings (UISettings). The location is granted,
// and given, only when the STUB_DEVICE_LOCATION environment variable holds "latitude,longitude"; access is denied
// otherwise. UISettings throws as WinRT does where it is unavailable, so the tray falls back to its Win32 detector.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;

namespace Windows.Foundation
{
    public interface IAsyncOperation<TResult>
    {
        Task<TResult> Task { get; }
    }

    internal sealed class CompletedOperation<TResult>(TResult result) : IAsyncOperation<TResult>
    {
        public Task<TResult> Task { get; } = System.Threading.Tasks.Task.FromResult(result);
    }

    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace System
{
    public static class WindowsRuntimeSystemExtensions
    {
        public static Task<TResult> AsTask<TResult>(this IAsyncOperation<TResult> source, CancellationToken cancellationToken)
        {
            // Cancellation is checked only at the call here; WinRT's AsTask also cancels the
            // operation if the token fires while it is running.
            cancellationToken.ThrowIfCancellationRequested();
            return source.Task;
        }
    }
}

namespace Windows.Security.Authorization.AppCapabilityAccess
{
    public enum AppCapabilityAccessStatus
    {
        DeniedBySystem,
        NotDeclaredByApp,
        DeniedByUser,
        UserPromptRequired,
        Allowed,
    }

    public sealed class AppCapability
    {
        private AppCapability()
        {
        }

        /// <summary>
        /// The capability name is ignored here; WinRT checks access for the capability named.
        /// </summary>
        public static AppCapability Create(string capabilityName) => new();

        public AppCapabilityAccessStatus CheckAccess() => Windows.Devices.Geolocation.Geolocator.DeviceLocation.HasValue
            ? AppCapabilityAccessStatus.Allowed
            : AppCapabilityAccessStatus.DeniedByUser;
    }
}

namespace Windows.Devices.Geolocation
{
    public enum GeolocationAccessStatus
    {
        Unspecified,
        Allowed,
        Denied,
    }

    public enum PositionAccuracy
    {
        Default,
        High,
    }

    public struct BasicGeoposition
    {
        public double Latitude;
        public double Longitude;
    }

    public sealed class Geopoint(BasicGeoposition position)
    {
        public BasicGeoposition Position { get; } = position;
    }

    public sealed class Geocoordinate(Geopoint point)
    {
        public Geopoint Point { get; } = point;
    }

    public sealed class Geoposition(Geocoordinate coordinate)
    {
        public Geocoordinate Coordinate { get; } = coordinate;
    }

    public sealed class Geolocator
    {
        public PositionAccuracy DesiredAccuracy { get; set; }

        internal static BasicGeoposition? DeviceLocation
        {
            get
            {
                var parts = Environment.GetEnvironmentVariable("STUB_DEVICE_LOCATION")?.Split(',');
                return parts is { Length: 2 }
                    ? new BasicGeoposition
                    {
                        Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
                        Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture),
                    }
                    : null;
            }
        }

        public static IAsyncOperation<GeolocationAccessStatus> RequestAccessAsync() =>
            new CompletedOperation<GeolocationAccessStatus>(DeviceLocation.HasValue
                ? GeolocationAccessStatus.Allowed
                : GeolocationAccessStatus.Denied);

        /// <summary>
        /// The maximumAge, timeout and DesiredAccuracy values are ignored here; WinRT uses them to
        /// choose and bound the location fix.
        /// </summary>
        public IAsyncOperation<Geoposition> GetGeopositionAsync(TimeSpan maximumAge, TimeSpan timeout) =>
            new CompletedOperation<Geoposition>(new Geoposition(new Geocoordinate(new Geopoint(
                DeviceLocation ?? throw new UnauthorizedAccessException("Access to the device's location is denied.")))));
    }
}

namespace Windows.UI
{
    public struct Color
    {
        public byte A, R, G, B;
    }
}

namespace Windows.UI.ViewManagement
{
    public enum UIColorType
    {
        Background,
        Foreground,
    }

    public sealed class UISettings
    {
        public UISettings()
        {
            // REGDB_E_CLASSNOTREG: what activating a WinRT class gives where WinRT is unavailable.
            throw new COMException("Class not registered: Windows.UI.ViewManagement.UISettings", unchecked((int)0x80040154));
        }

        public event TypedEventHandler<UISettings, object>? ColorValuesChanged;

        /// <summary>
        /// Gives the default colour for every type, and ColorValuesChanged is never raised here; in
        /// WinRT both follow the system's colours.
        /// </summary>
        public Color GetColorValue(UIColorType desiredColor) => default;
    }
}

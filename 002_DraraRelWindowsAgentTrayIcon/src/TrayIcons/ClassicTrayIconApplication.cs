using System;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Options;
using DraraRel.Ipc;
using DraraRel.WindowsAgent.TrayIcon.Extensions;
using DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;
using DraraRel.WindowsAgent.TrayIcon.Properties;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Timer = System.Timers.Timer;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons;

/// <summary>
/// Implementation of the tray icon application for Windows 7 or Server 2008 which provides a status
/// icon with a basic right-click context menu for toggling status and viewing basic service info.
/// </summary>
internal class ClassicTrayIconApplication : ITrayIconApplication, IDisposable
{
    private readonly ILogger<ClassicTrayIconApplication> _logger;
    private readonly IOptionsMonitor<SellalixTrayIconOptions> _trayIconOptionsMonitor;
    private readonly IOptionsMonitor<SellalixVpnOptions> _vpnOptionsMonitor;
    private readonly ITrayIconChecker _trayIconChecker;
    private readonly ITrayIconThemeService _themeService;
    private readonly ITrayContextMenuController _menuController;
    private readonly IIpcClientFactory _ipcClientFactory;
    private readonly IDeviceLocationReporter _deviceLocationReporter;

    private volatile bool _disposed;
    private Timer? _updateInfoTimer;
    private NotifyIcon _notifyIcon;
    private Window _window;

    public ClassicTrayIconApplication(
        ILogger<ClassicTrayIconApplication> logger,
        IOptionsMonitor<SellalixTrayIconOptions> trayIconOptionsMonitor,
        IOptionsMonitor<SellalixVpnOptions> vpnOptionsMonitor,
        ITrayIconChecker trayIconChecker,
        ITrayIconThemeService themeService,
        ITrayContextMenuController menuController,
        IIpcClientFactory ipcClientFactory,
        IDeviceLocationReporter deviceLocationReporter)
    {
        _logger = logger;
        _trayIconOptionsMonitor = trayIconOptionsMonitor;
        _vpnOptionsMonitor = vpnOptionsMonitor;
        _trayIconChecker = trayIconChecker;
        _themeService = themeService;
        _menuController = menuController;
        _ipcClientFactory = ipcClientFactory;
        _deviceLocationReporter = deviceLocationReporter;

        Initialize();
    }

    private void Initialize()
    {
        _themeService.ThemeChanged += OnThemeChanged;
        SetupWindow();
        SetupNotifyIcon();
        SetupUpdateInfoTimer();

        UpdateInfo(null, null);
    }

    /// <summary>
    /// Subclass of <see cref="ContextMenuStrip"/> that suppresses <c>WM_MOUSELEAVE</c> messages
    /// arriving while the cursor is still over the menu's client area.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Leaving a submenu causes Windows to deliver a spurious <c>WM_MOUSELEAVE</c> to the
    /// top-level context menu even though the cursor remains inside its bounds. The default
    /// handler interprets this as the user having left the menu entirely and collapses the
    /// whole menu chain — visible to users as the parent menu blanking out when they move
    /// the mouse from a submenu back to the parent.
    /// </para>
    /// <para>
    /// The fix is one-line: discard <c>WM_MOUSELEAVE</c> messages processed while the
    /// cursor's screen position is inside this control's bounds. Genuine exits — where
    /// <c>WM_MOUSELEAVE</c> arrives with the cursor outside the menu — are forwarded
    /// unchanged to the base implementation. Submenu mouse-leave events are unaffected:
    /// each submenu has its own <see cref="ContextMenuStrip"/> instance and only sees
    /// <c>WM_MOUSELEAVE</c> when the cursor truly leaves that submenu's area.
    /// </para>
    /// </remarks>
    private sealed class TooltipSafeContextMenuStrip : ContextMenuStrip
    {
        private const int WmMouseLeave = 0x02A3;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WmMouseLeave)
            {
                System.Drawing.Point cursorClientPosition = PointToClient(Cursor.Position);
                if (ClientRectangle.Contains(cursorClientPosition))
                {
                    // Still inside the menu — drop the message so the menu chain stays open.
                    return;
                }
            }

            base.WndProc(ref m);
        }
    }

    private bool GetVpnActive(IFilteringServiceStatus? result = null)
    {
        if (result is not null)
        {
            // Has Windows VPN Connection and should have one
            return result.VpnEnabled && result.VpnStateMode != VpnSettingsStateMode.ForceVpnDisconnected;
        }

        // Get from IOptionsMonitor Value
        return _vpnOptionsMonitor.CurrentValue.IsEnabled &&
               _vpnOptionsMonitor.CurrentValue.VpnSettingsStateMode !=
               VpnSettingsStateMode.ForceVpnDisconnected;
    }

    private void SetupWindow()
    {
        _window = new();
        _window.Hide();
    }

    private void SetupNotifyIcon()
    {
        var vpnActive = GetVpnActive();
        var sellalixTrayIconOptions = _trayIconOptionsMonitor.CurrentValue;

        _notifyIcon = new(new System.ComponentModel.Container())
        {
            Visible = true,
            Icon = vpnActive ? _themeService.GetVpnDisconnectedIcon() : Resources.IconRed,
            Text = sellalixTrayIconOptions.TrayIconName,
            ContextMenuStrip = new TooltipSafeContextMenuStrip()
        };

        // Initial build with full status. Later refreshes flow through UpdateStatus or UpdateError.
        _menuController.Build(_notifyIcon.ContextMenuStrip, vpnActive,
            _trayIconChecker.Enabled,
            sellalixTrayIconOptions.ManualExitEnabled, sellalixTrayIconOptions.TrayIconName);

        _notifyIcon.MouseUp += IconClickHandler;
        _notifyIcon.ContextMenuStrip.Opening += MenuOpeningHandler;
    }

    private void SetupUpdateInfoTimer()
    {
        _updateInfoTimer = new(_trayIconChecker.UpdateInterval.TotalMilliseconds);
        _updateInfoTimer.Elapsed += UpdateInfo;
        _updateInfoTimer.Start();
    }

    private void IconClickHandler(object? sender, MouseEventArgs e)
    {
        if (e.Button is MouseButtons.Left)
        {
            // What a great idea to privatize displaying the context menu!
            MethodInfo? method = typeof(NotifyIcon).GetMethod("ShowContextMenu",
                BindingFlags.Instance | BindingFlags.NonPublic);
            method?.Invoke(_notifyIcon, null);
        }
    }

    private void MenuOpeningHandler(object? sender, System.ComponentModel.CancelEventArgs e)
    {
        e.Cancel = false;

        // Defensive: if the menu was cleared for any reason, rebuild with the last-known state.
        // The next periodic UpdateInfo tick will refresh the status items with live values.
        if (_notifyIcon.ContextMenuStrip!.Items.Count == 0)
        {
            var vpnActive = GetVpnActive();
            var sellalixTrayIconOptions = _trayIconOptionsMonitor.CurrentValue;
            _menuController.Build(_notifyIcon.ContextMenuStrip!, vpnActive, _trayIconChecker.Enabled,
                sellalixTrayIconOptions.ManualExitEnabled, sellalixTrayIconOptions.TrayIconName);
        }
    }

    private void OnThemeChanged(object? sender, EventArgs e)
    {
        // The icon color is baked per theme when we reload, so re-run the state update rather
        // than just swapping the Icon pointer. UpdateInfo is async-void and handles its own
        // marshalling to the UI thread.
        _window.RunInUIThread(() => UpdateInfo(null, null));
    }

    private async void UpdateInfo(object? sender, System.Timers.ElapsedEventArgs e)
    {
        try
        {
            _updateInfoTimer?.Stop();
        }
        catch (ObjectDisposedException)
        {
            return;
        }

        // Fetch status from the filtering service, then from the Service Manager.
        //
        // Wide net: any failure of the filtering service query (service not running, pipe
        // errors, timeouts, unparseable results) would otherwise fault this async-void
        // method and crash the host process; we want a degraded UI, not a tray bug.
        IFilteringServiceStatus? result = null;
        bool locationRefreshRequested = false;
        // Default nullable: status fetch can fail (transient pipe errors), and we render
        // a graceful placeholder rather than blocking the rest of the tray refresh.
        IServiceManagerStatus? serviceManagerStatus = null;
        try
        {
            IFilteringServiceIpcClient filteringClient =
                await _ipcClientFactory.CreateFilteringServiceIpcClientAsync();
            result = await filteringClient.GetStatusAsync();
            locationRefreshRequested = result.LocationRefreshRequested;

            // Service Manager status is fetched in a SEPARATE IPC call with its own try/catch,
            // so a Service Manager outage doesn't block the filtering service update.
            try
            {
                IServiceManagerIpcClient serviceManagerClient =
                    await _ipcClientFactory.CreateServiceManagerIpcClientAsync();
                serviceManagerStatus = await serviceManagerClient.GetStatusAsync();
            }
            catch (Exception smEx)
            {
                // RC stopped / not registered / pipe unavailable: surface a warning, leave
                // serviceManagerStatus null so the UI can show the graceful error placeholder.
                _logger.LogWarning(smEx,
                    "Failed to retrieve status from Service Manager IPC. 'Last Sync' will display as " +
                    "Unknown for this update cycle.");
            }

            _window.RunInUIThread(() =>
            {
                if (_disposed)
                {
                    return;
                }

                var vpnActive = GetVpnActive(result);

                // If VPN mode is active and appliance is gone — close App
                if (!vpnActive && !_trayIconChecker.Enabled)
                {
                    System.Windows.Forms.Application.Exit();
                    return;
                }

                _notifyIcon.Icon = vpnActive
                    ? result.VpnConnectionStatus switch
                    {
                        VpnConnectionState.Connected => Resources.IconVpnOn,

                        VpnConnectionState.Reconnecting or VpnConnectionState.Restarting
                            or VpnConnectionState.Connecting => _themeService.GetVpnReconnectingIcon(),

                        VpnConnectionState.Error => Resources.IconVpnError,

                        // Any other or missing connection state: show the disconnected icon, or the
                        // error icon when VPN is forced disconnected with connectivity allowed
                        _ => result.VpnStateMode == VpnSettingsStateMode.ForceVpnDisconnectedAllowConnectivity
                            ? Resources.IconVpnError
                            : _themeService.GetVpnDisconnectedIcon()
                    }
                    : result.OperationalState switch
                    {
                        FilteringServiceOperationalState.Ready => Resources.IconBlue,
                        FilteringServiceOperationalState.Unconfigured => Resources.IconGreen,
                        FilteringServiceOperationalState.Networking => Resources.IconGreen,
                        FilteringServiceOperationalState.Operational => Resources.IconGreen,
                        FilteringServiceOperationalState.Stopping => Resources.IconGreen,
                        // Any other state — red.
                        _ => Resources.IconRed
                    };

                _menuController.UpdateStatus(result, serviceManagerStatus, vpnActive, _trayIconChecker.Enabled);
            });
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to retrieve status from filtering service.");

            _window.RunInUIThread(UpdateStateWhileStopped);
        }

        // Device-location reporting is started here and not awaited, so the tray's status icon
        // and menu refresh aren't held up by it.
        if (locationRefreshRequested)
        {
            _ = _deviceLocationReporter.ReportAsync();
        }

        try
        {
            if (!_disposed)
            {
                _updateInfoTimer?.Start();
            }
        }
        catch (ObjectDisposedException)
        {
        }
    }

    private void UpdateStateWhileStopped()
    {
        if (_disposed)
        {
            return;
        }

        var vpnActive = GetVpnActive();

        // If VPN mode is active and appliance is gone -or- filter service is stopped, close App
        if (!vpnActive && !_trayIconChecker.Enabled)
        {
            System.Windows.Forms.Application.Exit();
            return;
        }

        _notifyIcon.Icon = vpnActive ? Resources.IconVpnError : Resources.IconRed;
        _menuController.UpdateError(vpnActive, _trayIconChecker.Enabled);
    }

    /// <summary>
    /// Tears down the <c>ClassicTrayIconApplication</c>: unsubscribes from theme changes and releases
    /// the update timer, the context menu controller, the tray icon and the theme service.
    /// </summary>
    /// <remarks>
    /// Disposing <c>_notifyIcon</c> removes the icon from the taskbar's tray area; without the call
    /// the icon would linger until the explorer.exe process restarts.
    /// </remarks>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;

        if (disposing)
        {
            _themeService.ThemeChanged -= OnThemeChanged;

            _updateInfoTimer?.Stop();
            _updateInfoTimer?.Dispose();
            _updateInfoTimer = null;

            _menuController?.Dispose();

            _notifyIcon?.Dispose();
            _themeService?.Dispose();
        }
    }
}

/*
 * Runs the system tray icon and its popup window, and keeps both in step with the filtering
 * service's status over IPC. The constructor wires the theme service, builds the window and its
 * actions, creates the notify icon and starts a repeating timer, then triggers a first refresh.
 * Each refresh stops the timer, fetches filtering-service status and, separately, Service Manager
 * status, then updates the icon and window on the UI thread. If status cannot be read, it shows an
 * unreachable state instead. It may ask the device location reporter to report, and then it
 * restarts the timer. The volatile _disposed flag is shared between the timer callback, the UI
 * thread and Dispose, so work that arrives after teardown is dropped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using DraraRel.WindowsAgent.TrayIcon.Extensions;
using DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;
using DraraRel.WindowsAgent.TrayIcon.Properties;
using DraraRel.WindowsAgent.TrayIcon.Services;
using DraraRel.WindowsAgent.TrayIcon.Views;
using DraraRel.Configuration.Options;
using DraraRel.Ipc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Application = System.Windows.Forms.Application;
using Point = System.Drawing.Point;
using Timer = System.Timers.Timer;
using DraraRel.Configuration.Enums;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    internal class TrayIconApplication : ITrayIconApplication
    {
        private readonly ILogger<TrayIconApplication> _logger;
        private readonly IOptionsMonitor<SellalixTrayIconOptions> _trayIconOptionsMonitor;
        private readonly IOptionsMonitor<SellalixVpnOptions> _vpnOptionsMonitor;
        private readonly ITrayIconChecker _trayIconChecker;
        private readonly ITrayIconThemeService _themeService;
        private readonly IThemeDetector _themeDetector;
        private readonly IIpcClientFactory _ipcClientFactory;
        private readonly IDeviceLocationReporter _deviceLocationReporter;
        private readonly IHostEnvironment _hostEnvironment;
        private readonly IManualConnectPromptGate _manualConnectPromptGate;
        private readonly Func<DiagnosticsWindow> _diagnosticsWindowFactory;

        /// <summary>
        /// Volatile because it is set in Dispose and read from timer callbacks and UI-thread
        /// delegates that may run after teardown has begun.
        /// </summary>
        private volatile bool _disposed;
        /// <summary>
        /// Stopped at the start of every refresh and restarted at the end, so refresh cycles never
        /// overlap even when one takes longer than the interval.
        /// </summary>
        private Timer _updateInfoTimer;
        private NotifyIcon _notifyIcon;
        private TrayMainWindow _window;
        private TrayActions _actions;

        public TrayIconApplication(
            ILogger<TrayIconApplication> logger,
            IOptionsMonitor<SellalixTrayIconOptions> trayIconOptionsMonitor,
            IOptionsMonitor<SellalixVpnOptions> vpnOptionsMonitor,
            ITrayIconChecker trayIconChecker,
            ITrayIconThemeService themeService,
            IThemeDetector themeDetector,
            IIpcClientFactory ipcClientFactory,
            IDeviceLocationReporter deviceLocationReporter,
            IHostEnvironment hostEnvironment,
            IManualConnectPromptGate manualConnectPromptGate,
            Func<DiagnosticsWindow> diagnosticsWindowFactory)
        {
            _logger = logger;
            _trayIconOptionsMonitor = trayIconOptionsMonitor;
            _vpnOptionsMonitor = vpnOptionsMonitor;
            _trayIconChecker = trayIconChecker;
            _themeService = themeService;
            _themeDetector = themeDetector;
            _ipcClientFactory = ipcClientFactory;
            _deviceLocationReporter = deviceLocationReporter;
            _hostEnvironment = hostEnvironment;
            _manualConnectPromptGate = manualConnectPromptGate;
            _diagnosticsWindowFactory = diagnosticsWindowFactory;

            // The UI objects exist as soon as construction finishes; there is no separate start
            // call.
            Initialize();
        }
        
        private void Initialize()
        {
            _themeService.ThemeChanged += OnThemeChanged;

            SetupWindow();
            SetupNotifyIcon();
            SetupUpdateInfoTimer();

            // The first refresh runs right away instead of after one full interval; being async
            // void, it returns to the caller at its first await.
            UpdateInfo(null, null);
        }

        /// <summary>
        /// With a status result, the service's own view decides; without one, the current VPN
        /// configuration is used. In both cases a VPN removed by the device admin counts as
        /// inactive.
        /// </summary>
        private bool GetVpnActive(IFilteringServiceStatus result = null)
        {
            if (result != null)
            {
                return result.VpnEnabled &&
                       result.VpnStateMode != VpnSettingsStateMode.RemovedByDeviceAdmin;
            }

            return _vpnOptionsMonitor.CurrentValue.IsEnabled &&
                   _vpnOptionsMonitor.CurrentValue.VpnSettingsStateMode != VpnSettingsStateMode.RemovedByDeviceAdmin;
        }

        // Display the effective VPN tunnel protocol (+ override indicator) for the tray's
        // read-only diagnostic rows, so a support answer can be pinned without opening the
        // Diagnostics window / viewing Supportability. Read from current config each refresh.
        private (string Text, bool Overridden) ResolveTransportProtocol()
        {
            SellalixVpnOptions vpn = _vpnOptionsMonitor.CurrentValue;
            // Any effective protocol other than WireGuard is displayed as IKEv2.
            bool isWireGuard = TransportProtocolResolver.ResolveEffective(vpn) == TransportProtocol.WireGuard;
            return (isWireGuard ? "WireGuard" : "IKEv2", vpn.AllowUserTransportOverride);
        }

        private void SetupWindow()
        {
            SellalixTrayIconOptions trayIconOptions = _trayIconOptionsMonitor.CurrentValue;

            // The actions share this instance's IPC factory, logger and options, so window
            // commands talk to the same services that the refresh polls.
            _actions = new TrayActions(
                _ipcClientFactory,
                _logger,
                _hostEnvironment,
                _manualConnectPromptGate,
                _diagnosticsWindowFactory,
                _themeDetector,
                _vpnOptionsMonitor);

            _window = new TrayMainWindow();

            // The initial VPN section state comes from configuration, because no service status
            // has been fetched yet at this point.
            _window.Configure(
                _actions,
                trayIconOptions.VpnSectionHeaderTitle,
                trayIconOptions.AgentSectionHeaderTitle,
                trayIconOptions.ManualExitEnabled,
                GetVpnActive(),
                _themeDetector.IsDarkMode());
        }

        private void SetupNotifyIcon()
        {
            bool vpnActive = GetVpnActive();
            SellalixTrayIconOptions trayIconOptions = _trayIconOptionsMonitor.CurrentValue;

            // The initial icon is only provisional (the disconnected padlock if VPN is configured
            // on, red otherwise); the first successful refresh replaces it.
            _notifyIcon = new NotifyIcon(new Container())
            {
                Visible = true,
                Icon = vpnActive
                    ? _themeService.GetVpnDisconnectedIcon()
                    : Resources.IconRed,
                Text = trayIconOptions.TrayIconName,
            };
            _notifyIcon.MouseUp += IconClickHandler;
        }

        private void SetupUpdateInfoTimer()
        {
            // The interval comes from the tray checker; Elapsed is raised on a thread-pool thread,
            // which is why UpdateInfo marshals all UI work.
            _updateInfoTimer = new Timer(_trayIconChecker.UpdateInterval.TotalMilliseconds);
            _updateInfoTimer.Elapsed += UpdateInfo;
            _updateInfoTimer.Start();
        }

        private void IconClickHandler(object sender, MouseEventArgs e)
        {
            // Left and right clicks both open the same popup; other buttons are ignored.
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                _window.RunInUIThread(() =>
                {
                    _window.ShowAtTray();
                });
            }
        }

        private void OnThemeChanged(object sender, EventArgs e)
        {
            // A theme switch restyles the window and forces an immediate refresh, so the
            // theme-dependent padlock icons are picked again.
            _window.RunInUIThread(() =>
            {
                _window.ApplyTheme(_themeDetector.IsDarkMode());
                UpdateInfo(null, null);
            });
        }

        private async void UpdateInfo(object sender, ElapsedEventArgs e)
        {
            try
            {
                _updateInfoTimer?.Stop();
            }
            catch (ObjectDisposedException)
            {
                // Timer was disposed concurrently by the UI thread (Dispose).
                // Dereferencing _updateInfoTimer directly instead would read null and
                // throw NullReferenceException inside an async-void timer callback,
                // which crashes the whole process.
                return;
            }

            // Declared outside the try so it stays false when the status call fails, and location
            // is then never requested for that cycle.
            bool locationRequested = false;
            try
            {
                IFilteringServiceIpcClient client = await _ipcClientFactory.CreateFilteringServiceIpcClientAsync();
                IFilteringServiceStatus result = await client.GetStatusAsync();

                locationRequested = result.LocationRefreshRequested;

                // Separately fetch operational status from the Service Manager IPC and
                // guard the merge so a Service Manager failure cannot tear down the
                // entire UI update cycle.
                IServiceManagerStatus serviceManagerStatus = null;
                // This nested try lets a Service Manager failure leave serviceManagerStatus null
                // while the filtering status still drives the update.
                try
                {
                    IServiceManagerIpcClient serviceManagerClient =
                        await _ipcClientFactory.CreateServiceManagerIpcClientAsync();
                    serviceManagerStatus = await serviceManagerClient.GetStatusAsync();
                }
                catch (Exception serviceManagerEx)
                {
                    _logger.LogWarning(
                        serviceManagerEx,
                        "Failed to retrieve status from Service Manager IPC. 'Last sync' will display as Unknown for this update cycle.");
                }

                _window.RunInUIThread(() =>
                {
                    // Dispose can run between the awaits above and this delegate; without this
                    // check, the delegate would touch a disposed notify icon and window.
                    if (_disposed) return;

                    bool vpnActive = GetVpnActive(result);
                    bool agentServiceActive = _trayIconChecker.Enabled;

                    // With neither VPN nor agent active there is nothing to show, so the tray
                    // process exits.
                    if (!vpnActive && !agentServiceActive)
                    {
                        Application.Exit();
                        return;
                    }

                    // With VPN active the connection state picks the icon: Connected gives
                    // IconVpnOn, Failed gives IconVpnError, and Disconnected with missing
                    // credentials also gives IconVpnError. Without VPN the filtering state picks
                    // it: FilteringNotStarted gives blue, the four listed filtering modes give
                    // green, and any other state gives red.
                    _notifyIcon.Icon = vpnActive
                        ? result.VpnConnectionStatus switch
                        {
                            VpnConnectionState.Connected => Resources.IconVpnOn,
                            VpnConnectionState.Connecting or
                                VpnConnectionState.Reconnecting or
                                VpnConnectionState.Disconnecting
                                => _themeService.GetVpnReconnectingIcon(),
                            VpnConnectionState.Failed
                                => Resources.IconVpnError,
                            _ => result.VpnStateMode == VpnSettingsStateMode.ErrorUserAuthCredentialsMissing
                                ? Resources.IconVpnError
                                : _themeService.GetVpnDisconnectedIcon()
                        }
                        : result.OperationalState switch
                        {
                            FilteringServiceOperationalState.FilteringNotStarted
                                => Resources.IconBlue,

                            FilteringServiceOperationalState.FilteringWithEncryptedLoopback
                             or FilteringServiceOperationalState.FilteringUsingSplitHorizon
                             or FilteringServiceOperationalState.FilteringWithTransparentPoint
                             or FilteringServiceOperationalState.FilteringPreChecksComplete
                                => Resources.IconGreen,

                            _ => Resources.IconRed,
                        };

                    (string vpnTransportProtocol, bool vpnTransportProtocolOverridden) = ResolveTransportProtocol();

                    // serviceManagerStatus may be null here; the snapshot factory receives it as
                    // is.
                    _window.Apply(
                        TrayStatusSnapshotFactory.FromStatus(
                            result,
                            serviceManagerStatus,
                            vpnActive,
                            agentServiceActive,
                            vpnTransportProtocol,
                            vpnTransportProtocolOverridden));
                });
            }
            catch (Exception ex)
            {
                // This covers failures to create the filtering client or to read its status.
                _logger.LogError(ex, "Failed to retrieve status from filtering service.");
                // Despite its name, this exits only when both services are off; otherwise it shows
                // the error state.
                _window.RunInUIThread(CloseAppWithError);
            }

            // Reached after both success and failure; it is true only when a status was read and
            // asked for a location refresh.
            if (locationRequested)
            {
                // Fire-and-forget; the reporter gates on consent + in-flight state and
                // swallows its own exceptions, so no observation is needed here.
                _deviceLocationReporter.ReportAsync(CancellationToken.None);
            }

            try
            {
                // The timer is not restarted after Dispose, which ends the polling loop.
                if (!_disposed)
                {
                    _updateInfoTimer?.Start();
                }
            }
            catch (ObjectDisposedException)
            {
                // Intentionally ignored: the timer was disposed while this cycle
                // was either resuming on the UI thread or running on a
                // ThreadPool-backed timer callback. Swallowing here keeps
                // dispose teardown from surfacing as an unhandled async-void
                // exception and killing the process.
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Safe to call more than once; the flag is set first, so in-flight refreshes see it
            // before resources go away.
            if (_disposed) return;
            _disposed = true;

            if (disposing)
            {
                // Unsubscribing first keeps a late theme event from refreshing a half-disposed
                // instance.
                _themeService.ThemeChanged -= OnThemeChanged;

                // The timer is nulled after disposal, so the null-conditional calls in UpdateInfo
                // skip it.
                _updateInfoTimer?.Stop();
                _updateInfoTimer?.Dispose();
                _updateInfoTimer = null;

                // The diagnostics window is closed before the main window, and both are closed on
                // the UI thread that owns them.
                _window?.RunInUIThread(() =>
                {
                    _actions?.CloseDiagnostics();
                    _window.ForceClose();
                });
                _notifyIcon?.Dispose();

                // This instance disposes the injected theme service, which in turn releases its
                // detector subscription and the detector, so no other owner should dispose it.
                _themeService?.Dispose();
            }
        }

        private void CloseAppWithError()
        {
            if (_disposed) return;

            // Called without a status result, so VPN activity falls back to configuration.
            bool vpnActive = GetVpnActive();
            bool agentServiceActive = _trayIconChecker.Enabled;

            // if both services are disabled, we have nothing to do so kill the app
            if (!vpnActive && !agentServiceActive)
            {
                Application.Exit();
                return;
            }

            // Only two states are possible here: the VPN error icon, or red when just the agent is
            // active.
            _notifyIcon.Icon = vpnActive ? Resources.IconVpnError : Resources.IconRed;

            (string vpnTransportProtocol, bool vpnTransportProtocolOverridden) = ResolveTransportProtocol();

            // The window switches to its unreachable snapshot, which keeps the protocol rows from
            // current configuration.
            _window.Apply(TrayStatusSnapshotFactory.Unreachable(
                vpnActive,
                agentServiceActive,
                vpnTransportProtocol,
                vpnTransportProtocolOverridden));
        }
    }
}

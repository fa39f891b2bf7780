/*
 * Backs the modern tray window's commands. Each IPC action creates a fresh client from the
 * factory, sends one request, and logs a false reply, a timeout or any other failure instead of
 * throwing, so callers need no error handling. VPN and transport-protocol requests share a
 * 10-second budget that covers both creating the client and the call. Listing local domains passes
 * no token of its own and reports failure in a message box. The diagnostics window is kept as a
 * single instance across RunDiagnostics and CloseDiagnostics.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Options;
using DraraRel.Ipc;
using DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;
using DraraRel.WindowsAgent.TrayIcon.Properties;
using DraraRel.WindowsAgent.TrayIcon.TrayIcons;
using DraraRel.WindowsAgent.TrayIcon.Views;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace DraraRel.WindowsAgent.TrayIcon.Services
{
    /// <summary>
    /// What the modern tray's window does, with the same IPC calls and error handling as the classic menu's handlers.
    /// </summary>
    internal class TrayActions
    {
        private readonly IIpcClientFactory _ipcClientFactory;
        private readonly ILogger _logger;
        private readonly IHostEnvironment _hostEnvironment;
        private readonly IManualConnectPromptGate _manualConnectPromptGate;
        /// <summary>
        /// Creates a new DiagnosticsWindow on each call; RunDiagnostics calls it only when no
        /// window is held.
        /// </summary>
        private readonly Func<DiagnosticsWindow> _diagnosticsWindowFactory;
        private readonly IThemeDetector _themeDetector;
        private readonly IOptionsMonitor<SellalixVpnOptions> _vpnOptionsMonitor;
        /// <summary>
        /// The diagnostics window currently held, or null once it has closed.
        /// </summary>
        private DiagnosticsWindow? _diagnosticsWindow;

        public TrayActions(IIpcClientFactory ipcClientFactory, ILogger logger, IHostEnvironment hostEnvironment,
            IManualConnectPromptGate manualConnectPromptGate, Func<DiagnosticsWindow> diagnosticsWindowFactory,
            IThemeDetector themeDetector, IOptionsMonitor<SellalixVpnOptions> vpnOptionsMonitor)
        {
            _ipcClientFactory = ipcClientFactory;
            _logger = logger;
            _hostEnvironment = hostEnvironment;
            _manualConnectPromptGate = manualConnectPromptGate;
            _diagnosticsWindowFactory = diagnosticsWindowFactory;
            _themeDetector = themeDetector;
            _vpnOptionsMonitor = vpnOptionsMonitor;
        }

        public async Task ConnectVpnAsync()
        {
            try
            {
                // The mark is set before the request is sent, so it stays set even when the
                // request then fails or times out.
                _manualConnectPromptGate.MarkManualConnect();

                // The token is cancelled after 10 seconds. The resulting
                // OperationCanceledException is caught first and logged as a timeout, ahead of the
                // general handler.
                using var cancellationSource = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                var filteringServiceIpc = await _ipcClientFactory.CreateFilteringServiceIpcClientAsync(cancellationSource.Token);
                if (!await filteringServiceIpc.RequestVpnConnectAsync(cancellationToken: cancellationSource.Token))
                {
                    _logger.LogWarning("Filtering service reported failure for VPN connect command.");
                }
            }
            catch (OperationCanceledException)
            {
                _logger.LogWarning("VPN connect request timed out after 10 seconds.");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to send VPN connect request to filtering service.");
            }
        }

        /// <summary>
        /// Same pattern as ConnectVpnAsync, without marking the prompt gate.
        /// </summary>
        public async Task DisconnectVpnAsync()
        {
            try
            {
                using var cancellationSource = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                var filteringServiceIpc = await _ipcClientFactory.CreateFilteringServiceIpcClientAsync(cancellationSource.Token);
                if (!await filteringServiceIpc.RequestVpnDisconnectAsync(cancellationSource.Token))
                {
                    _logger.LogWarning("Filtering service reported failure for VPN disconnect command.");
                }
            }
            catch (OperationCanceledException)
            {
                _logger.LogWarning("VPN disconnect request timed out after 10 seconds.");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to send VPN disconnect request to filtering service.");
            }
        }

        public async Task SetTransportProtocolAsync(TransportProtocol protocol)
        {
            try
            {
                // Nothing is sent when the requested protocol already equals the effective one
                // that TransportProtocolResolver gives for the current VPN options.
                if (TransportProtocolResolver.ResolveEffective(_vpnOptionsMonitor.CurrentValue) == protocol)
                {
                    return;
                }

                using var cancellationSource = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                var serviceManagerIpc = await _ipcClientFactory.CreateServiceManagerIpcClientAsync(cancellationSource.Token);
                if (!await serviceManagerIpc.SetTransportProtocolAsync(protocol, cancellationSource.Token))
                {
                    _logger.LogWarning("Service manager reported failure for the set-transport-protocol command ({Protocol}).", protocol);
                }
            }
            catch (OperationCanceledException)
            {
                _logger.LogWarning("Set transport protocol request timed out after 10 seconds.");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to send the set-transport-protocol request to the service manager.");
            }
        }

        public async Task ViewLocalDomainsAsync()
        {
            try
            {
                // Passes CancellationToken.None, so the only time limit is the client's own limit
                // on waiting for an answer.
                var filteringServiceIpc = await _ipcClientFactory.CreateFilteringServiceIpcClientAsync(CancellationToken.None);
                var localDomainInfo = await filteringServiceIpc.GetLocalDomainInformationAsync(CancellationToken.None);
                var sb = new StringBuilder();
                sb.AppendLine("------  All Local Domains/Suffixes ------");
                sb.AppendLine(" ");
                // Domains from every category are listed together, sorted by ordinal comparison
                // that ignores case. Example: "b.local" and "A.local" list as A.local, then
                // b.local.
                foreach (var domain in TrayMenuHelper.FlattenDomains(localDomainInfo.CategorizedLocalDomainsOrSuffixes)
                             .OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
                    sb.AppendLine(domain);

                System.Windows.MessageBox.Show(sb.ToString(), Resources.ViewLocalDomainsDialogBoxTitle);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to retrieve local domains and suffixes from filtering service.");
                // Any failure, including a bad reply, is shown to the user as the agent not
                // running.
                System.Windows.MessageBox.Show(Resources.AgentNotRunning, Resources.Error, System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error);
            }
        }

        public void RunDiagnostics()
        {
            if (_diagnosticsWindow == null)
            {
                _diagnosticsWindow = _diagnosticsWindowFactory();
                // Clearing the field on Closed makes the next RunDiagnostics create a new window
                // instead of showing one that has closed.
                _diagnosticsWindow.Closed += (_, _) => _diagnosticsWindow = null;
            }

            // The theme is applied again on every call, so a change of system theme shows the next
            // time the window is brought up.
            _diagnosticsWindow.ApplyTheme(_themeDetector.IsDarkMode());
            _diagnosticsWindow.Show();
            _diagnosticsWindow.Activate();
        }

        public void CloseDiagnostics()
        {
            _diagnosticsWindow?.Close();
        }

        public void OpenLogsFolder()
        {
            try
            {
                // UseShellExecute lets the shell open the directory. The returned process, if any,
                // is disposed at once without waiting for it.
                using var process = Process.Start(new ProcessStartInfo
                {
                    FileName = _hostEnvironment.GetLogDirectory(),
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to open logs folder.");
            }
        }

        public void Exit()
        {
            // Exits through the Windows Forms application loop.
            System.Windows.Forms.Application.Exit();
        }
    }
}

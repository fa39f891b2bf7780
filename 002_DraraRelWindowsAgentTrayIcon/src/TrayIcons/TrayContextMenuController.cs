/*
 * Builds and maintains a tray context menu with a VPN section, a DNS/agent section and an optional
 * exit item. The constructor creates every menu item once, and Build attaches them to an empty
 * ContextMenuStrip in a fixed order. After that, UpdateStatus or UpdateError rewrite the same
 * items' texts, colors and visibility from a status snapshot and the current options. Click
 * handlers turn menu choices into IPC requests to the filtering service or service manager, each
 * wrapped so that failures and timeouts are only logged. Dispose releases the items, the shared
 * header font, the rendered header bitmaps and the diagnostics form.
 */
using DraraRel.Configuration.Enums;
using DraraRel.Configuration.Options;
using DraraRel.Ipc;
using DraraRel.WindowsAgent.TrayIcon.Forms;
using DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;
using DraraRel.WindowsAgent.TrayIcon.Properties;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    /// <summary>
    /// Holds long-lived menu items as fields so each status refresh changes existing items in place
    /// instead of rebuilding the strip.
    /// </summary>
    internal class TrayContextMenuController : ITrayContextMenuController
    {
        private readonly ILogger<TrayContextMenuController> _logger;
        private readonly ITrayIconContextMenu _contextMenuFactory;
        private readonly IIpcClientFactory _ipcClientFactory;
        private readonly IDiagnosticsForm _diagnosticsForm;
        private readonly IHostEnvironment _hostEnvironment;
        /// <summary>
        /// Marked just before a user-started VPN connect request is sent, whether or not that
        /// request later succeeds.
        /// </summary>
        private readonly IManualConnectPromptGate _manualConnectPromptGate;
        /// <summary>
        /// Read through CurrentValue, but only in the constructor, so the two section header titles
        /// keep the values they had when the controller was created.
        /// </summary>
        private readonly IOptionsMonitor<SellalixTrayIconOptions> _trayIconOptionsMonitor;
        /// <summary>
        /// Read again on every transport-protocol refresh, so changes to the VPN options show up at
        /// the next UpdateStatus or UpdateError call.
        /// </summary>
        private readonly IOptionsMonitor<SellalixVpnOptions> _vpnOptionsMonitor;
        /// <summary>
        /// Set at the end of Dispose(bool) so that a second Dispose call does nothing.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// DPI scaling starts from this size, so the header icon and the image column are 16 pixels
        /// at 96 DPI.
        /// </summary>
        private const int BaseMenuIconSize = 16; // 16x16 at 96 DPI (100% scaling)
        /// <summary>
        /// Kept as a double so that deviceDpi / DefaultDpi in ScaleIconSize divides in floating
        /// point rather than truncating to an integer.
        /// </summary>
        private const double DefaultDpi = 96.0;

        /// <summary>
        /// Each item is created once in the constructor and added to the strip by Build; later
        /// updates only change its properties.
        /// </summary>
        private readonly ToolStripMenuItem _agentConnectionModeSubItem;
        private readonly ToolStripMenuItem _agentDetailsMenuItem;
        private readonly ToolStripMenuItem _agentFilteringModeSubItem;
        private readonly ToolStripMenuItem _agentHeaderMenuItem;
        private readonly ToolStripMenuItem _agentHostnameSubItem;
        private readonly ToolStripMenuItem _agentLastSyncSubItem;
        private readonly ToolStripMenuItem _agentStatusSubItem;
        private readonly ToolStripMenuItem _agentVersionSubItem;
        private readonly ToolStripMenuItem _exitMenuItem;
        /// <summary>
        /// Not readonly because ApplyHeaderIcons disposes and replaces both bitmaps each time it
        /// runs.
        /// </summary>
        private Bitmap _globeBitmap;
        private Bitmap _vpnIconBitmap;
        /// <summary>
        /// One bold font object serves both section headers and is disposed exactly once, in
        /// Dispose.
        /// </summary>
        private readonly Font _headerFont;

        private readonly ToolStripMenuItem _openLogsFolderMenuItem;
        private readonly ToolStripMenuItem _runDiagnosticsMenuItem;
        private readonly ToolStripMenuItem _viewLocalDomainsMenuItem;
        private readonly ToolStripMenuItem _vpnConnectMenuItem;
        private readonly ToolStripMenuItem _vpnDisconnectMenuItem;
        /// <summary>
        /// Shown only when both sections are visible, so a lone section never has a stray divider.
        /// </summary>
        private readonly ToolStripSeparator _vpnDnsSeparatorItem;
        private readonly ToolStripMenuItem _vpnHeaderMenuItem;
        private readonly ToolStripMenuItem _vpnRegionMenuItem;
        private readonly ToolStripMenuItem _vpnStatusMenuItem;
        private readonly ToolStripMenuItem _transportProtocolMenuItem;
        private readonly ToolStripMenuItem _transportProtocolIKEv2MenuItem;
        private readonly ToolStripMenuItem _transportProtocolWireGuardMenuItem;

        /// <summary>
        /// Custom renderer for the tray menu.
        /// Disabled items with an image (such as the Agent and VPN headers) draw the image as-is,
        /// keeping its original colors instead of the default grayed-out rendering.
        /// Disabled items with a custom ForeColor draw their text in that color.
        /// </summary>
        private sealed class ColorIconMenuRenderer : ToolStripProfessionalRenderer
        {
            /// <summary>
            /// Disabled items with an image are drawn directly into ImageRectangle, skipping the
            /// base renderer's grayed-out version; enabled or image-less items use the default
            /// path.
            /// </summary>
            protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
            {
                // Keep colors for disabled items with an image, use default rendering otherwise
                if (e.Image != null && !e.Item.Enabled)
                {
                    e.Graphics.DrawImage(e.Image, e.ImageRectangle);
                }
                else
                {
                    base.OnRenderItemImage(e);
                }
            }

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                // An item whose ForeColor is still SystemColors.ControlText falls back to the
                // normal disabled rendering. That is why UpdateStatus and UpdateError reset the
                // VPN status item to ControlText when there is no status color.
                if (!e.Item.Enabled && e.Item.ForeColor != SystemColors.ControlText)
                {
                    // For disabled items with a custom ForeColor (e.g. red "Not Connected" or "Agent Not Running"),
                    // draw the text in that color instead of SystemColors.GrayText.
                    e.TextColor = e.Item.ForeColor;
                    // Text is drawn with the event's own font, bounds and format flags, so only
                    // the color differs from the default output.
                    TextRenderer.DrawText(e.Graphics, e.Text, e.TextFont, e.TextRectangle, e.TextColor, e.TextFormat);
                }
                else
                {
                    base.OnRenderItemText(e);
                }
            }
        }

        /// <summary>
        /// Creates and wires every menu item but leaves any strip untouched until Build runs; texts
        /// start with empty values that the update methods fill in.
        /// </summary>
        public TrayContextMenuController(ILogger<TrayContextMenuController> logger,
            ITrayIconContextMenu contextMenuFactory,
            IIpcClientFactory ipcClientFactory,
            IDiagnosticsForm diagnosticsForm,
            IHostEnvironment hostEnvironment,
            IManualConnectPromptGate manualConnectPromptGate,
            IOptionsMonitor<SellalixTrayIconOptions> trayIconOptionsMonitor,
            IOptionsMonitor<SellalixVpnOptions> vpnOptionsMonitor)
        {
            _logger = logger;
            _contextMenuFactory = contextMenuFactory;
            _ipcClientFactory = ipcClientFactory;
            _diagnosticsForm = diagnosticsForm;
            _hostEnvironment = hostEnvironment;
            _manualConnectPromptGate = manualConnectPromptGate;
            _trayIconOptionsMonitor = trayIconOptionsMonitor;
            _vpnOptionsMonitor = vpnOptionsMonitor;

            // Create header font (bold)
            _headerFont = new Font(SystemFonts.MenuFont, FontStyle.Bold);

            // Create VPN section menu items
            _vpnHeaderMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                _trayIconOptionsMonitor.CurrentValue.VpnSectionHeaderTitle, string.Empty);
            // Disabling the header makes it non-interactive; ColorIconMenuRenderer still draws its
            // icon in full color.
            _vpnHeaderMenuItem.Enabled = false;
            _vpnHeaderMenuItem.Font = _headerFont;

            // The status value is formatted as empty for now; UpdateStatus or UpdateError supply
            // the real text.
            _vpnStatusMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                string.Format(Resources.StatusTitle, string.Empty), Resources.VpnStatusTooltip);

            _vpnRegionMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                string.Format(Resources.VpnRegionTitle, string.Empty), Resources.VpnRegionTooltip);
            // The region line is information only, so it is disabled.
            _vpnRegionMenuItem.Enabled = false;

            _transportProtocolMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                string.Format(Resources.TransportProtocolTitle, string.Empty), Resources.TransportProtocolTooltip);

            // These literal names match what GetTransportProtocolDisplayName returns, so the
            // parent item's text agrees with the checked child.
            _transportProtocolIKEv2MenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                "IKEv2", string.Empty, TransportProtocolIKEv2MenuItemClick);
            _transportProtocolWireGuardMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                "WireGuard", string.Empty, TransportProtocolWireGuardMenuItemClick);
            // The two protocol choices appear as a submenu of the transport protocol item, not as
            // top-level entries.
            _transportProtocolMenuItem.DropDownItems.Add(_transportProtocolIKEv2MenuItem);
            _transportProtocolMenuItem.DropDownItems.Add(_transportProtocolWireGuardMenuItem);

            _vpnConnectMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                Resources.VpnConnectTitle, Resources.VpnConnectTooltip, VpnConnectMenuItemClick);

            _vpnDisconnectMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                Resources.VpnDisconnectTitle, Resources.VpnDisconnectTooltip, VpnDisconnectMenuItemClick);

            // A plain separator, created here so its visibility can be switched later by
            // UpdateSeparatorVisibility.
            _vpnDnsSeparatorItem = new ToolStripSeparator();

            // Create DNS/Agent section menu items
            _agentHeaderMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                _trayIconOptionsMonitor.CurrentValue.AgentSectionHeaderTitle, string.Empty);
            _agentHeaderMenuItem.Enabled = false;
            _agentHeaderMenuItem.Font = _headerFont;

            _agentDetailsMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                Resources.AgentDetailsTitle, string.Empty);
            // The detail lines are built directly rather than through the factory, so they get no
            // tooltip or click handler. They are disabled because they are read-only.
            _agentStatusSubItem = new ToolStripMenuItem(
                string.Format(Resources.StatusTitle, string.Empty))
            {
                Enabled = false,
            };

            _agentVersionSubItem = new ToolStripMenuItem(
                string.Format(Resources.VersionTitle, string.Empty))
            {
                Enabled = false,
            };

            _agentHostnameSubItem = new ToolStripMenuItem(
                string.Format(Resources.HostnameTitle, string.Empty))
            {
                Enabled = false,
            };

            _agentLastSyncSubItem = new ToolStripMenuItem(
                string.Format(Resources.LastApiSyncTitle, string.Empty))
            {
                Enabled = false,
            };

            _agentConnectionModeSubItem = new ToolStripMenuItem(
                string.Format(Resources.ConnectionModeTitle, string.Empty))
            {
                Enabled = false,
            };

            _agentFilteringModeSubItem = new ToolStripMenuItem(
                string.Format(Resources.FilteringModeTitle, string.Empty))
            {
                Enabled = false,
            };

            // The order of these Add calls is the order the details appear in the submenu.
            _agentDetailsMenuItem.DropDownItems.Add(_agentStatusSubItem);
            _agentDetailsMenuItem.DropDownItems.Add(_agentVersionSubItem);
            _agentDetailsMenuItem.DropDownItems.Add(_agentHostnameSubItem);
            _agentDetailsMenuItem.DropDownItems.Add(_agentLastSyncSubItem);
            _agentDetailsMenuItem.DropDownItems.Add(_agentConnectionModeSubItem);
            _agentDetailsMenuItem.DropDownItems.Add(_agentFilteringModeSubItem);

            _viewLocalDomainsMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                Resources.ViewLocalDomainsTitle, Resources.ViewLocalDomainsTooltip, ViewLocalDomainsMenuItemClick);

            _runDiagnosticsMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                Resources.RunDiagnosticsTitle, Resources.RunDiagnosticsTooltip, RunDiagnosticsMenuItemClick);

            _openLogsFolderMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(
                Resources.OpenLogsFolderTitle, Resources.OpenLogsFolderTooltip, OpenLogsFolderMenuItemClick);

            // Always created, but only added to the strip when Build is called with
            // manualExitEnabled.
            _exitMenuItem = _contextMenuFactory.ToolStripMenuItemWithHandler(Resources.ExitTitle, string.Empty, ExitMenuItemClick);
        }

        /// <summary>
        /// Fills an empty strip once. The vpnActive, dnsEnabled and manualExitEnabled arguments
        /// take effect only on that first call; later state changes go through UpdateStatus or
        /// UpdateError.
        /// </summary>
        public void Build(ContextMenuStrip strip, bool vpnActive, bool dnsEnabled, bool manualExitEnabled, string appName)
        {
            // Any strip that already has items, including one this method built before, is left
            // unchanged, so repeated calls cannot add the same items twice.
            if (strip.Items.Count != 0)
                return;

            // Needed for the tooltips set on the items to appear at all.
            strip.ShowItemToolTips = true;
            // Installs the renderer that keeps header icons and custom-colored disabled text in
            // color.
            strip.Renderer = new ColorIconMenuRenderer();

            // Apply header icons with high-quality scaling to the menu size
            ApplyHeaderIcons(strip);

            // Update exit tooltip with app name
            _exitMenuItem.ToolTipText = string.Format(Resources.ExitTooltip, appName);

            // ===== VPN SECTION =====
            strip.Items.Add(_vpnHeaderMenuItem);
            // Items appear in insertion order; the separator at the end of the VPN block divides
            // it from the agent block.
            strip.Items.Add(_vpnStatusMenuItem);
            strip.Items.Add(_vpnRegionMenuItem);
            strip.Items.Add(_transportProtocolMenuItem);
            strip.Items.Add(_vpnConnectMenuItem);
            strip.Items.Add(_vpnDisconnectMenuItem);
            strip.Items.Add(_vpnDnsSeparatorItem);

            // ===== DNS/AGENT SECTION =====
            strip.Items.Add(_agentHeaderMenuItem);
            strip.Items.Add(_agentDetailsMenuItem);
            strip.Items.Add(_viewLocalDomainsMenuItem);
            strip.Items.Add(_runDiagnosticsMenuItem);
            strip.Items.Add(_openLogsFolderMenuItem);

            // Apply visibility based on service state
            SetVpnSectionVisible(vpnActive);
            // Handled separately because SetVpnSectionVisible does not touch the transport
            // protocol item.
            UpdateTransportProtocolMenu(vpnActive);
            SetDnsAgentSectionVisible(dnsEnabled);
            // Must follow the two section calls, since it uses the same flags to decide whether
            // the divider between them is needed.
            UpdateSeparatorVisibility(vpnActive, dnsEnabled);

            // ===== EXIT (if enabled) =====
            if (manualExitEnabled)
            {
                // This separator is created inline and is not stored in a field, so it belongs
                // only to the strip.
                strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(_exitMenuItem);
            }
        }

        /// <summary>
        /// Sizes the image column and both header icons to the strip's DPI. For example, a strip at
        /// 144 DPI gets 24×24 icons and a 24×24 ImageScalingSize.
        /// </summary>
        private void ApplyHeaderIcons(ContextMenuStrip strip)
        {
            // The strip's DPI is converted to a pixel size through GetDeviceDpi and ScaleIconSize.
            int targetSize = ScaleIconSize(GetDeviceDpi(strip));

            // Set menu image area so non-header items reserve space and all text aligns
            strip.ImageScalingSize = new Size(targetSize, targetSize);

            // Dispose previous bitmaps if reapplied (e.g., DPI change)
            _globeBitmap?.Dispose();
            // Any bitmaps from a previous call are disposed before new ones replace them, so
            // repeated calls do not accumulate GDI objects.
            _vpnIconBitmap?.Dispose();

            // Render source icons ourselves and assign as Bitmap.
            // ToolStripMenuItem icon size is independent of the parent's ImageScalingSize,
            // so we must manually match the DPI-scaled target size.
            _globeBitmap = RenderIconAtSize(Resources.IconGlobe, targetSize);
            _vpnIconBitmap = RenderIconAtSize(Resources.IconVpn, targetSize);

            // The globe image marks the agent section and the VPN image marks the VPN section.
            _agentHeaderMenuItem.Image = _globeBitmap;
            _vpnHeaderMenuItem.Image = _vpnIconBitmap;
        }

        // Control.DeviceDpi (.NET Framework 4.7) is missing from Mono's WinForms: there, the default DPI.
        private static int GetDeviceDpi(Control control)
        {
            try
            {
                // Only MissingMethodException is handled here; any other exception from reading
                // the DPI reaches the caller.
                return ReadDeviceDpi(control);
            }
            catch (MissingMethodException)
            {
                return (int)DefaultDpi;
            }
        }

        /// <summary>
        /// NoInlining keeps the DeviceDpi access in its own method, so if the member is missing,
        /// the failure happens when this method is JIT-compiled. It then surfaces as a
        /// MissingMethodException inside GetDeviceDpi's try block instead of while compiling the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int ReadDeviceDpi(Control control) => control.DeviceDpi;

        /// <summary>
        /// Scales the 16-pixel base by deviceDpi/96 and rounds. For example, 120 DPI gives
        /// Math.Round(16 × 1.25) = 20, and 168 DPI gives 28.
        /// </summary>
        private static int ScaleIconSize(int deviceDpi)
        {
            return (int)Math.Round(BaseMenuIconSize * (deviceDpi / DefaultDpi));
        }

        /// <summary>
        /// Asks for an Icon at the target size so the closest frame is chosen, then redraws it with
        /// high-quality settings onto a new bitmap that is exactly targetSize square. The temporary
        /// icon and bitmap are disposed, and the caller owns the returned bitmap.
        /// </summary>
        private static Bitmap RenderIconAtSize(Icon icon, int targetSize)
        {
            // Use Icon.Size to make the OS select the best frame for the target size.
            using var sizedIcon = new Icon(icon, new Size(targetSize, targetSize));
            using var sourceBitmap = sizedIcon.ToBitmap();
            // A fresh bitmap guarantees exact dimensions even if the chosen icon frame is a
            // different size.
            var rendered = new Bitmap(targetSize, targetSize);
            using (var g = Graphics.FromImage(rendered))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.DrawImage(sourceBitmap, new Rectangle(0, 0, targetSize, targetSize));
            }
            return rendered;
        }

        /// <summary>
        /// Refreshes every text from the snapshot, then reapplies section and button visibility. A
        /// null serviceManagerStatus only affects the last-sync line, which then shows "Unknown".
        /// </summary>
        public void UpdateStatus(IFilteringServiceStatus status, IServiceManagerStatus? serviceManagerStatus, bool vpnActive, bool dnsEnabled)
        {
            // Update VPN Status section
            var isConnected = status.VpnConnectionStatus == VpnConnectionState.Connected;

            // Get VPN connection status text
            string vpnStatusText = status.VpnConnectionStatus?.ToString() ?? "Unknown";
            // Connected maps to green, and Disconnected, Faulted and ResolveFailed map to red.
            // Every other state, including null, gets Color.Empty, which the next lines turn into
            // ControlText.
            Color vpnStatusColor = status.VpnConnectionStatus switch
            {
                VpnConnectionState.Connected => Color.Green,
                VpnConnectionState.Disconnected or VpnConnectionState.Faulted or VpnConnectionState.ResolveFailed => Color.Red,
                _ => Color.Empty
            };

            _vpnStatusMenuItem.Text = string.Format(Resources.StatusTitle, vpnStatusText);
            // Keeping the color at ControlText when there is no status color sends the item down
            // the renderer's default path.
            _vpnStatusMenuItem.ForeColor = vpnStatusColor == Color.Empty ? SystemColors.ControlText : vpnStatusColor;
            _vpnStatusMenuItem.ToolTipText = Resources.VpnStatusTooltip;

            // VPN Region - currently always "Best Available" by design
            _vpnRegionMenuItem.Text = string.Format(Resources.VpnRegionTitle, "Best Available");

            // Update DNS/Agent section
            var lastStatusUpdate = serviceManagerStatus?.LastStatusUpdate;
            // The "g" format gives the current culture's short date plus short time.
            var lastApiSync = lastStatusUpdate.HasValue
                ? lastStatusUpdate.Value.ToString("g")
                : "Unknown";
            // The status, connection mode and filtering mode lines are all derived from the same
            // OperationalState value.
            _agentStatusSubItem.Text = string.Format(Resources.StatusTitle,
                TrayMenuHelper.GetAgentStatusText(status.OperationalState));
            _agentVersionSubItem.Text = string.Format(Resources.VersionTitle, status.Version ?? "Unknown");
            _agentHostnameSubItem.Text = string.Format(Resources.HostnameTitle, status.Hostname ?? "Unknown");
            _agentLastSyncSubItem.Text = string.Format(Resources.LastApiSyncTitle, lastApiSync);
            _agentConnectionModeSubItem.Text = string.Format(Resources.ConnectionModeTitle, status.OperationalState.ToConnectionModeDisplay());
            _agentFilteringModeSubItem.Text = string.Format(Resources.FilteringModeTitle, status.OperationalState.ToFilteringModeDisplay());

            // Update VPN menu items visibility
            SetVpnSectionVisible(vpnActive);

            // At this point SetVpnSectionVisible has made both buttons visible, so this block
            // narrows them to at most one. When vpnActive is false, they stay hidden.
            if (vpnActive)
            {
                // ManagedByRmm and Hidden are not active managed states
                var isActivelyManaged = status.VpnStateMode is not VpnSettingsStateMode.ManagedByRmm
                                                             and not VpnSettingsStateMode.Hidden;

                // Despite its name, this covers only the transitional states: Connecting,
                // Reconnecting and Disconnecting.
                var isConnectingOrDisconnected = status.VpnConnectionStatus is
                    VpnConnectionState.Connecting or VpnConnectionState.Reconnecting or
                    VpnConnectionState.Disconnecting;

                // Traced cases: Disconnected and actively managed shows only Connect; Connected
                // shows only Disconnect; Reconnecting shows neither; a null status shows Connect,
                // because it is neither connected nor transitional.
                _vpnConnectMenuItem.Visible = isActivelyManaged && !isConnected && !isConnectingOrDisconnected;
                _vpnDisconnectMenuItem.Visible = isActivelyManaged && isConnected;
            }

            // Re-evaluated on each refresh so option changes to AllowUserTransportOverride or the
            // protocol appear here.
            UpdateTransportProtocolMenu(vpnActive);

            // Update DNS/Agent menu items visibility
            SetDnsAgentSectionVisible(dnsEnabled);
            UpdateSeparatorVisibility(vpnActive, dnsEnabled);
        }

        /// <summary>
        /// Used when no status can be read. Every agent value becomes "Unknown" or AgentNotRunning,
        /// and the region text keeps whatever value it last had.
        /// </summary>
        public void UpdateError(bool vpnActive, bool dnsEnabled)
        {
            // Update VPN Status section
            _vpnStatusMenuItem.Text = string.Format(Resources.StatusTitle, "Unknown");
            // Resets any earlier green or red so that an old connection color does not stay after
            // the status is lost.
            _vpnStatusMenuItem.ForeColor = SystemColors.ControlText;
            _vpnStatusMenuItem.ToolTipText = Resources.VpnStatusTooltip;

            // Update DNS/Agent section
            _agentStatusSubItem.Text = string.Format(Resources.StatusTitle, Resources.AgentNotRunning);
            _agentVersionSubItem.Text = string.Format(Resources.VersionTitle, "Unknown");
            _agentHostnameSubItem.Text = string.Format(Resources.HostnameTitle, "Unknown");
            _agentLastSyncSubItem.Text = string.Format(Resources.LastApiSyncTitle, "Unknown");
            _agentConnectionModeSubItem.Text = string.Format(Resources.ConnectionModeTitle, "Unknown");
            _agentFilteringModeSubItem.Text = string.Format(Resources.FilteringModeTitle, "Unknown");

            // Update VPN menu items visibility
            SetVpnSectionVisible(vpnActive);

            if (vpnActive)
            {
                // With the state unknown, neither Connect nor Disconnect is offered.
                _vpnConnectMenuItem.Visible = false;
                _vpnDisconnectMenuItem.Visible = false;
            }

            UpdateTransportProtocolMenu(vpnActive);

            // Update DNS/Agent menu items visibility
            SetDnsAgentSectionVisible(dnsEnabled);
            UpdateSeparatorVisibility(vpnActive, dnsEnabled);
        }

        /// <summary>
        /// The item is visible only when the VPN is active and the options allow a user override.
        /// While hidden, its text and checkmarks are left as they were.
        /// </summary>
        private void UpdateTransportProtocolMenu(bool vpnActive)
        {
            var options = _vpnOptionsMonitor.CurrentValue;
            var visible = vpnActive && options.AllowUserTransportOverride;

            _transportProtocolMenuItem.Visible = visible;
            if (!visible)
            {
                return;
            }

            // The text and both checkmarks come from one resolved value, so they stay consistent
            // with each other.
            var protocol = GetEffectiveTransportProtocol();
            _transportProtocolMenuItem.Text = string.Format(
                Resources.TransportProtocolTitle,
                GetTransportProtocolDisplayName(protocol));

            // At most one child is checked, because a single protocol value is compared against
            // each choice.
            _transportProtocolIKEv2MenuItem.Checked = protocol == TransportProtocol.IKEv2;
            _transportProtocolWireGuardMenuItem.Checked = protocol == TransportProtocol.WireGuard;
        }

        private TransportProtocol GetEffectiveTransportProtocol()
        {
            // Resolves from the options' current value on every call, so there is no cached state
            // to go stale.
            return TransportProtocolResolver.ResolveEffective(_vpnOptionsMonitor.CurrentValue);
        }

        private static string GetTransportProtocolDisplayName(TransportProtocol protocol)
        {
            // Any protocol other than WireGuard is shown as "IKEv2".
            return protocol == TransportProtocol.WireGuard ? "WireGuard" : "IKEv2";
        }

        /// <summary>
        /// The handler is async void because it is an event handler; SetTransportProtocolAsync
        /// catches its own exceptions, so none escapes it.
        /// </summary>
        private async void TransportProtocolIKEv2MenuItemClick(object? sender, EventArgs e)
        {
            await SetTransportProtocolAsync(TransportProtocol.IKEv2);
        }

        private async void TransportProtocolWireGuardMenuItemClick(object? sender, EventArgs e)
        {
            await SetTransportProtocolAsync(TransportProtocol.WireGuard);
        }

        private async Task SetTransportProtocolAsync(TransportProtocol protocol)
        {
            try
            {
                // Choosing the protocol that is already in effect sends nothing. Checkmarks are
                // recalculated only the next time UpdateTransportProtocolMenu runs.
                if (GetEffectiveTransportProtocol() == protocol)
                {
                    return;
                }

                // One 10-second limit covers both creating the IPC client and the request itself.
                using var cancellationSource = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                var serviceManagerIpc = await _ipcClientFactory.CreateServiceManagerIpcClientAsync(cancellationSource.Token);
                var success = await serviceManagerIpc.SetTransportProtocolAsync(protocol, cancellationSource.Token);

                if (!success)
                {
                    // A false reply is only logged; the user sees no message.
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

        /// <summary>
        /// Connect and Disconnect get the same visibility as the section; UpdateStatus then narrows
        /// them further.
        /// </summary>
        private void SetVpnSectionVisible(bool visible)
        {
            _vpnHeaderMenuItem.Visible = visible;
            _vpnStatusMenuItem.Visible = visible;
            _vpnRegionMenuItem.Visible = visible;
            _vpnConnectMenuItem.Visible = visible;
            _vpnDisconnectMenuItem.Visible = visible;
            // Note: transport protocol visibility is managed separately based on AllowUserTransportOverride and vpnActive
        }

        /// <summary>
        /// All items of the DNS/agent section follow the same flag, including the header and the
        /// details submenu.
        /// </summary>
        private void SetDnsAgentSectionVisible(bool visible)
        {
            _agentHeaderMenuItem.Visible = visible;
            _agentDetailsMenuItem.Visible = visible;
            _viewLocalDomainsMenuItem.Visible = visible;
            _runDiagnosticsMenuItem.Visible = visible;
            _openLogsFolderMenuItem.Visible = visible;
        }

        /// <summary>
        /// The arguments are the same vpnActive and dnsEnabled flags used for the two sections.
        /// </summary>
        private void UpdateSeparatorVisibility(bool vpnVisible, bool dnsVisible)
        {
            _vpnDnsSeparatorItem.Visible = vpnVisible && dnsVisible;
        }

        private void ExitMenuItemClick(object? sender, EventArgs e)
        {
            // Ends the WinForms message loop; the menu offers this only when Build was called with
            // manualExitEnabled.
            Application.Exit();
        }

        private async void VpnConnectMenuItemClick(object? sender, EventArgs e)
        {
            try
            {
                // Marked before any IPC work, so the mark stays even if client creation or the
                // request fails or times out.
                _manualConnectPromptGate.MarkManualConnect();

                // One 10-second limit covers client creation plus the connect request; expiry is
                // logged as a timeout.
                using var cancellationSource = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                var filteringServiceIpc = await _ipcClientFactory.CreateFilteringServiceIpcClientAsync(cancellationSource.Token);
                var success = await filteringServiceIpc.RequestVpnConnectAsync(cancellationToken: cancellationSource.Token);

                if (!success)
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

        private async void VpnDisconnectMenuItemClick(object? sender, EventArgs e)
        {
            try
            {
                // Same timeout and error handling as the connect handler, but the manual-connect
                // gate is not marked.
                using var cancellationSource = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                var filteringServiceIpc = await _ipcClientFactory.CreateFilteringServiceIpcClientAsync(cancellationSource.Token);
                var success = await filteringServiceIpc.RequestVpnDisconnectAsync(cancellationSource.Token);

                if (!success)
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

        private async void ViewLocalDomainsMenuItemClick(object? sender, EventArgs e)
        {
            // Captured before the first await so the dialog can be posted back to the UI context
            // however the awaited calls resume.
            var syncContext = SynchronizationContext.Current;
            try
            {
                // Get local domains from filtering service via IPC
                var filteringServiceIpc = await _ipcClientFactory.CreateFilteringServiceIpcClientAsync(CancellationToken.None);
                var localDomainInfo = await filteringServiceIpc.GetLocalDomainInformationAsync(CancellationToken.None);
                // Domains from all categories are merged into one list and sorted with a
                // case-insensitive ordinal comparison, for example "a.local" before "B.local".
                var allDomains = TrayMenuHelper.FlattenDomains(localDomainInfo.CategorizedLocalDomainsOrSuffixes);
                var sorted = allDomains.OrderBy(d => d, StringComparer.OrdinalIgnoreCase);
                var sb = new StringBuilder();
                // A header line and a spacer line come before the domain lines in the dialog.
                sb.AppendLine("------  All Local Domains/Suffixes ------");
                sb.AppendLine(" ");
                foreach (var domain in sorted)
                    sb.AppendLine(domain);

                var message = sb.ToString();
                // Post MessageBox to the WinForms UI thread and return non-blocking
                syncContext?.Post(_ =>
                {
                    MessageBox.Show(message, Resources.ViewLocalDomainsDialogBoxTitle);
                }, null);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to retrieve local domains and suffixes from filtering service.");
                // Any failure, including a service that replied with an error, is shown to the
                // user as AgentNotRunning.
                syncContext?.Post(_ =>
                {
                    MessageBox.Show(Resources.AgentNotRunning, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }, null);
            }
        }

        private void OpenLogsFolderMenuItemClick(object? sender, EventArgs e)
        {
            try
            {
                // Uses the host content root, or the application base directory when it is null,
                // and opens its "Logs" subfolder.
                var currentExecutablePath = _hostEnvironment.ContentRootPath ?? AppContext.BaseDirectory;
                var draraRelLogsFolder = Path.Combine(currentExecutablePath, "Logs");
                // UseShellExecute lets the shell open the folder path; a missing folder makes
                // Process.Start throw, which is logged.
                var psi = new ProcessStartInfo
                {
                    FileName = draraRelLogsFolder,
                    UseShellExecute = true
                };

                // The using only releases this process handle; it does not close the window that
                // was opened.
                using var process = Process.Start(psi);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to open logs folder.");
            }
        }

        private void RunDiagnosticsMenuItemClick(object? sender, EventArgs e)
        {
            // Works only when the diagnostics implementation is a Form. The same instance is
            // reused, restored if minimized, shown and brought to the front.
            if (_diagnosticsForm is not Form form)
                return;

            if (form.WindowState == FormWindowState.Minimized)
                form.WindowState = FormWindowState.Normal;

            form.Show();
            form.Activate();
        }

        /// <summary>
        /// Standard dispose pattern; SuppressFinalize is called after the managed cleanup.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A repeated call returns here, so nothing is disposed twice.
            if (_disposed) return;
            if (disposing)
            {
                // Every field-held item is disposed here, including the detail and protocol
                // sub-items and the exit item even when it was never added to a strip.
                _viewLocalDomainsMenuItem.Dispose();
                _runDiagnosticsMenuItem.Dispose();
                _openLogsFolderMenuItem.Dispose();
                _vpnHeaderMenuItem.Dispose();
                _vpnStatusMenuItem.Dispose();
                _vpnRegionMenuItem.Dispose();
                _vpnConnectMenuItem.Dispose();
                _vpnDisconnectMenuItem.Dispose();
                _vpnDnsSeparatorItem.Dispose();
                _transportProtocolIKEv2MenuItem.Dispose();
                _transportProtocolWireGuardMenuItem.Dispose();
                _transportProtocolMenuItem.Dispose();
                _agentHeaderMenuItem.Dispose();
                _agentDetailsMenuItem.Dispose();
                _agentStatusSubItem.Dispose();
                _agentVersionSubItem.Dispose();
                _agentHostnameSubItem.Dispose();
                _agentLastSyncSubItem.Dispose();
                _agentConnectionModeSubItem.Dispose();
                _agentFilteringModeSubItem.Dispose();
                _exitMenuItem.Dispose();
                _headerFont.Dispose();
                // Null-conditional because these bitmaps exist only after Build has called
                // ApplyHeaderIcons.
                _globeBitmap?.Dispose();
                _vpnIconBitmap?.Dispose();

                // The diagnostics form is released last, after all menu resources.
                _diagnosticsForm?.DisposeForm();
            }
            // Set even when disposing is false, so any later call is ignored.
            _disposed = true;
        }
    }
}

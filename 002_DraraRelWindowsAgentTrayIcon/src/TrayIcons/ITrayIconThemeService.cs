/*
 * Supplies the tray's VPN disconnected and reconnecting icons and signals theme changes.
 */
using System;
using System.Drawing;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    internal interface ITrayIconThemeService : IDisposable
    {
        event EventHandler ThemeChanged;

        Icon GetVpnDisconnectedIcon();

        Icon GetVpnReconnectingIcon();
    }
}

/*
 * Fills a given ContextMenuStrip from VPN, DNS and manual-exit flags and the app name, then
 * updates it from filtering-service status, whose service-manager status may be null, or after an
 * error.
 */
using System;
using System.Windows.Forms;
using DraraRel.Ipc;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    internal interface ITrayContextMenuController : IDisposable
    {
        void Build(ContextMenuStrip strip, bool vpnActive, bool dnsEnabled, bool manualExitEnabled, string appName);

        void UpdateStatus(IFilteringServiceStatus status, IServiceManagerStatus? serviceManagerStatus, bool vpnActive, bool dnsEnabled);

        void UpdateError(bool vpnActive, bool dnsEnabled);
    }
}

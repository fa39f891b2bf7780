/*
 * Exposes whether the tray icon is enabled and how often its status refreshes, reading the options
 * monitor's current value on each access so runtime option changes apply immediately.
 */
using DraraRel.Configuration.Options;
using Microsoft.Extensions.Options;
using System;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    public class TrayIconChecker(
        IOptionsMonitor<SellalixTrayIconOptions> trayIconOptionsMonitor) : ITrayIconChecker
    {
        private readonly IOptionsMonitor<SellalixTrayIconOptions> _trayIconOptionsMonitor = trayIconOptionsMonitor;

        public bool Enabled => _trayIconOptionsMonitor.CurrentValue.Enabled;

        public TimeSpan UpdateInterval => _trayIconOptionsMonitor.CurrentValue.StatusUpdateInterval;
    }
}

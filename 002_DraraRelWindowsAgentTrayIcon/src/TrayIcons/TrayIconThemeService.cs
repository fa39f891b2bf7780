using System;
using System.Drawing;
using DraraRel.WindowsAgent.TrayIcon.Properties;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    /// <summary>
    /// Centralizes cross-cutting theme state so tray consumers don't each need
    /// to know about theme detection.
    ///
    /// Subscribes once to <see cref="IThemeDetector.ThemeChanged"/> and surfaces
    /// the change as a single event. Also owns the theme-aware icon selection
    /// helpers so consumers reference an interface rather than hardcoding
    /// <see cref="Resources"/> paths in two places.
    ///
    /// Disposal: the single subscription is released here, so consumers that
    /// were previously responsible for unsubscribing per-instance no longer risk
    /// dangling handlers.
    /// </summary>
    internal class TrayIconThemeService : ITrayIconThemeService
    {
        private readonly IThemeDetector _themeDetector;
        private bool _disposed;

        public event EventHandler ThemeChanged;

        public TrayIconThemeService(IThemeDetector themeDetector)
        {
            _themeDetector = themeDetector;
            _themeDetector.ThemeChanged += OnThemeDetectorChanged;
        }

        /// <summary>
        /// Returns the disconnected-padlock icon variant that matches the
        /// current Windows theme. Sampled at call time so the value reflects
        /// the most recent theme detection state.
        /// </summary>
        public Icon GetVpnDisconnectedIcon()
        {
            return _themeDetector.IsDarkMode()
                ? Resources.IconVpnDisconnectedDark
                : Resources.IconVpnDisconnected;
        }

        /// <summary>
        /// Returns the reconnecting/connecting-padlock icon variant that matches
        /// the current Windows theme. Used whenever the VPN tunnel is bringing
        /// itself back up — including the Disconnecting in-flight state between
        /// Connected and the next Connecting attempt — so any remaining Connected
        /// signal is obviously stale.
        /// </summary>
        public Icon GetVpnReconnectingIcon()
        {
            return _themeDetector.IsDarkMode()
                ? Resources.IconVpnReconnectingDark
                : Resources.IconVpnReconnecting;
        }

        private void OnThemeDetectorChanged(object sender, EventArgs e)
        {
            ThemeChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;
            if (disposing)
            {
                _themeDetector.ThemeChanged -= OnThemeDetectorChanged;
                _themeDetector.Dispose();
            }
            _disposed = true;
        }
    }
}

/*
 * Polls the current user's registry once a second on a timer and compares each reading with a
 * cached dark-mode flag, raising ThemeChanged only when they differ. The constructor takes a
 * reading before the timer starts, so the first poll compares against a real value. Handlers run
 * on timer threads, not the UI thread.
 */
using System;
using System.Threading;
using Microsoft.Win32;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    /// <summary>
    /// Win32 theme detector, the fallback where WinRT is unavailable: reads the user's app theme from the
    /// registry (Personalize, AppsUseLightTheme; 0 is dark) and raises ThemeChanged when it changes.
    /// </summary>
    internal class Win32ThemeDetector : IThemeDetector
    {
        private const string PersonalizeKey = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
        private const string AppsUseLightThemeValue = "AppsUseLightTheme";
        private static readonly TimeSpan PollInterval = TimeSpan.FromSeconds(1);

        private readonly Timer _pollTimer;
        /// <summary>
        /// Volatile because timer callbacks on pool threads write it while other threads may call
        /// IsDarkMode.
        /// </summary>
        private volatile bool _isDarkMode;
        private bool _disposed;

        public event EventHandler ThemeChanged;

        public Win32ThemeDetector()
        {
            _isDarkMode = IsDarkMode();
            _pollTimer = new Timer(OnPoll, null, PollInterval, PollInterval);
        }

        public bool IsDarkMode()
        {
            try
            {
                using var key = Registry.CurrentUser.OpenSubKey(PersonalizeKey, false);
                // A missing key, a missing value or a non-DWORD value all count as light; only a
                // stored 0 means dark.
                return key?.GetValue(AppsUseLightThemeValue) is int appsUseLightTheme && appsUseLightTheme == 0;
            }
            catch (Exception)
            {
                // On a registry error the last known state is returned, so a failed poll never
                // raises ThemeChanged.
                return _isDarkMode;
            }
        }

        private void OnPoll(object state)
        {
            bool currentIsDarkMode = IsDarkMode();
            if (currentIsDarkMode == _isDarkMode)
            {
                return;
            }

            _isDarkMode = currentIsDarkMode;
            ThemeChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            if (_disposed) return;
            _pollTimer.Dispose();
            _disposed = true;
        }
    }
}

using System;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    /// <summary>
    /// WinRT-based theme detector using Windows.UI.ViewManagement.UISettings.
    /// May throw at construction or during events if WinRT permissions/runtime
    /// are unavailable. Consumers should catch and fall back to Win32.
    /// </summary>
    internal partial class WinRtThemeDetector : IThemeDetector
    {
        private readonly Windows.UI.ViewManagement.UISettings _uiSettings;
        private volatile bool _isDarkMode;
        private bool _disposed;

        public event EventHandler ThemeChanged;

        public WinRtThemeDetector()
        {
            _uiSettings = new Windows.UI.ViewManagement.UISettings();
            _isDarkMode = IsDarkMode();

            _uiSettings.ColorValuesChanged += OnColorValuesChanged;
        }

        public bool IsDarkMode()
        {
            // The background color is black in dark mode.
            var background = _uiSettings.GetColorValue(Windows.UI.ViewManagement.UIColorType.Background);
            return background.R == 0 && background.G == 0 && background.B == 0;
        }

        private void OnColorValuesChanged(Windows.UI.ViewManagement.UISettings sender, object args)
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
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Reports whether dark mode is on, with an event for theme changes.
 */
using System;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    internal interface IThemeDetector : IDisposable
    {
        event EventHandler ThemeChanged;

        bool IsDarkMode();
    }
}

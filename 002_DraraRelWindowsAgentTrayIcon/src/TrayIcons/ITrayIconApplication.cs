using System;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    /// <summary>
    /// A tray UI: its icon, its menu or window, and the status refresh behind them.
    /// </summary>
    public interface ITrayIconApplication : IDisposable
    {
    }
}

using System;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    public interface ITrayIconChecker
    {
        bool Enabled { get; }

        TimeSpan UpdateInterval { get; }
    }
}

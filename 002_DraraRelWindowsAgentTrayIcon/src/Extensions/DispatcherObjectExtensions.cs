using System;
using System.Windows.Threading;

namespace DraraRel.WindowsAgent.TrayIcon.Extensions;

internal static class DispatcherObjectExtensions
{
    /// <summary>
    /// Runs <paramref name="action"/> on the thread that owns <paramref name="owner"/> (the tray's window), waiting
    /// for it; runs it at once when already there.
    /// </summary>
    public static void RunInUIThread(this DispatcherObject owner, Action action)
    {
        if (owner.CheckAccess())
        {
            action();
        }
        else
        {
            owner.Dispatcher.Invoke(action);
        }
    }
}

using System;
using System.Threading;

namespace DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;

/// <summary>
/// Process-lifetime channel between the VPN Connect handler and the device
/// location reporter. The Connect handler sets this single-use flag, and the next
/// location cycle consumes it. A flag older than the allowance lifetime is
/// treated as not set.
/// </summary>
internal sealed class ManualConnectPromptGate : IManualConnectPromptGate
{
    private static readonly TimeSpan AllowanceTtl = TimeSpan.FromSeconds(30);

    private readonly Func<DateTime> _utcNow;

    /// <summary>
    /// UTC ticks of the pending allowance, or <c>0</c> when none is pending.
    /// </summary>
    private long _markedAtUtcTicks;

    public ManualConnectPromptGate()
        : this(() => DateTime.UtcNow)
    {
    }

    internal ManualConnectPromptGate(Func<DateTime> utcNow)
    {
        _utcNow = utcNow;
    }

    public void MarkManualConnect()
    {
        Interlocked.Exchange(ref _markedAtUtcTicks, _utcNow().Ticks);
    }

    public bool ConsumeManualConnect()
    {
        // Swap the flag out FIRST so every call site clears it regardless of outcome.
        var markedTicks = Interlocked.Exchange(ref _markedAtUtcTicks, 0L);
        if (markedTicks == 0L)
        {
            return false;
        }

        return _utcNow() - new DateTime(markedTicks, DateTimeKind.Utc) <= AllowanceTtl;
    }
}

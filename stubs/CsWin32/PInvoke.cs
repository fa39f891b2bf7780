// Stand-in for the interop that Microsoft.Windows.CsWin32 generates from NativeMethods.txt (the package is not
// served here): only RegNotifyChangeKeyValue and the two types it takes, as a real P/Invoke of advapi32.
using global::System.Runtime.InteropServices;

namespace Windows.Win32
{
    using Windows.Win32.Foundation;
    using Windows.Win32.System.Registry;

    internal static class PInvoke
    {
        [DllImport("advapi32.dll", ExactSpelling = true)]
        private static extern WIN32_ERROR RegNotifyChangeKeyValue(global::System.IntPtr hKey, int bWatchSubtree,
            REG_NOTIFY_FILTER dwNotifyFilter, global::System.IntPtr hEvent, int fAsynchronous);

        internal static WIN32_ERROR RegNotifyChangeKeyValue(SafeHandle hKey, bool bWatchSubtree,
            REG_NOTIFY_FILTER dwNotifyFilter, SafeHandle? hEvent, bool fAsynchronous)
        {
            bool keyAdded = false, eventAdded = false;
            try
            {
                hKey.DangerousAddRef(ref keyAdded);
                hEvent?.DangerousAddRef(ref eventAdded);
                return RegNotifyChangeKeyValue(hKey.DangerousGetHandle(), bWatchSubtree ? 1 : 0, dwNotifyFilter,
                    hEvent?.DangerousGetHandle() ?? global::System.IntPtr.Zero, fAsynchronous ? 1 : 0);
            }
            finally
            {
                if (keyAdded) hKey.DangerousRelease();
                if (eventAdded) hEvent!.DangerousRelease();
            }
        }
    }
}

namespace Windows.Win32.Foundation
{
    /// <summary>
    /// Only ERROR_SUCCESS is named in this stub; the generated enum also names the other Win32
    /// error codes, which come back here as unnamed values.
    /// </summary>
    internal enum WIN32_ERROR : uint
    {
        ERROR_SUCCESS = 0,
    }
}

namespace Windows.Win32.System.Registry
{
    [global::System.Flags]
    internal enum REG_NOTIFY_FILTER : uint
    {
        REG_NOTIFY_CHANGE_NAME = 0x1,
        REG_NOTIFY_CHANGE_ATTRIBUTES = 0x2,
        REG_NOTIFY_CHANGE_LAST_SET = 0x4,
        REG_NOTIFY_CHANGE_SECURITY = 0x8,
    }
}

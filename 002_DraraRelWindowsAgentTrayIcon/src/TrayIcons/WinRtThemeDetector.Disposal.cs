/*
 * Unhooks the ColorValuesChanged handler only on explicit disposal and marks the detector
 * disposed, so repeated calls do nothing.
 */
namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    internal partial class WinRtThemeDetector
    {
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;
            if (disposing)
            {
                _uiSettings.ColorValuesChanged -= OnColorValuesChanged;
            }
            _disposed = true;
        }
    }
}

/*
 * Lets the form be disposed through DisposeForm alone.
 */
namespace DraraRel.WindowsAgent.TrayIcon.Forms;

internal interface IDiagnosticsForm
{
    void DisposeForm();
}

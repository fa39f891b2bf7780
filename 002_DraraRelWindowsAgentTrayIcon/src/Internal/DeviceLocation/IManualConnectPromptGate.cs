/*
 * A mark-and-consume pair; TrayActions marks it before a manual VPN connect.
 */
namespace DraraRel.WindowsAgent.TrayIcon.Internal.DeviceLocation;

internal interface IManualConnectPromptGate
{
    void MarkManualConnect();

    bool ConsumeManualConnect();
}

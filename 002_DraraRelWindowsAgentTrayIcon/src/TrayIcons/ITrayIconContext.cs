namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    public interface ITrayIconContext
    {
        ITrayIconApplication Application { get; }
    }
}

/*
 * Gives the machine's name through an interface instead of a static call.
 */
namespace DraraRel.WindowsAgent.TrayIcon.Internal;

public interface IEnvironment
{
    string MachineName { get; }
}

/*
 * Reports the DNS host name, or the environment's machine name when that is blank.
 */
using System.Net;
using System;
namespace DraraRel.WindowsAgent.TrayIcon.Internal;

public class EnvironmentWrapper : IEnvironment
{
    public string MachineName {
        get {
            var fqdn = Dns.GetHostName();
            return string.IsNullOrWhiteSpace(fqdn) ? Environment.MachineName : fqdn;
        }
    }
}

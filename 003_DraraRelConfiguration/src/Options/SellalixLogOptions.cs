using Microsoft.Extensions.Logging;
using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

public class SellalixLogOptions : ISellalixCommonOption
{
    public static string ConfigurationKey => "Logs";

    /// <summary>
    /// Sets the log level for logs written by first-party applications,
    /// meaning DNS Agent
    /// </summary>
    public LogLevel FirstPartyLogLevel { get; set; }

    /// <summary>
    /// Sets the log level for logs written by third-party applications, e.g. ASP.NET Core framework
    /// </summary>
    public LogLevel ThirdPartyLogLevel { get; set; }
}

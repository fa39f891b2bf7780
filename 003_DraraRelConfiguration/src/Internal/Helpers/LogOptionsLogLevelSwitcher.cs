/*
 * Keeps a Serilog level switch in step with log options. The constructor reads the current options
 * once and subscribes to later changes. Each change maps the chosen log level to a Serilog level
 * and sets it. Dispose ends the subscription.
 */
using System;
using DraraRel.Configuration.Options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Serilog.Core;
using Serilog.Events;

namespace DraraRel.Configuration.Internal.Helpers;
internal class LogOptionsLogLevelSwitcher : LoggingLevelSwitch, IDisposable
{
    private readonly IDisposable? _optionsMonitorRegistration;
    private readonly Func<SellalixLogOptions, LogLevel> _logLevelSelector;

    public LogOptionsLogLevelSwitcher(IOptionsMonitor<SellalixLogOptions> logOptionsMonitor, Func<SellalixLogOptions, LogLevel> logLevelSelector)
        : base(initialMinimumLevel: LogEventLevel.Information)
    {
        _optionsMonitorRegistration = logOptionsMonitor.OnChange(OnOptionsChanged);
        _logLevelSelector = logLevelSelector;

        // Initial Load
        MinimumLevel = ToLogEventLevel(logLevelSelector(logOptionsMonitor.CurrentValue));
    }

    private void OnOptionsChanged(SellalixLogOptions logOptions, string name)
    {
        MinimumLevel = ToLogEventLevel(_logLevelSelector(logOptions));
    }

    /// <summary>
    /// Critical, None and any other value fall to Fatal, so even None still lets Fatal events
    /// through.
    /// </summary>
    private static LogEventLevel ToLogEventLevel(LogLevel level) => level switch
    {
        LogLevel.Trace => LogEventLevel.Verbose,
        LogLevel.Debug => LogEventLevel.Debug,
        LogLevel.Information => LogEventLevel.Information,
        LogLevel.Warning => LogEventLevel.Warning,
        LogLevel.Error => LogEventLevel.Error,
        _ => LogEventLevel.Fatal,
    };

    public void Dispose()
    {
        // Ends the OnChange subscription, so option changes stop updating this switch.
        _optionsMonitorRegistration?.Dispose();
    }
}

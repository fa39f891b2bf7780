using System.Diagnostics.CodeAnalysis;
using System.Text;
using DraraRel.Configuration.Internal.Helpers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.EventLog;
using Microsoft.Extensions.Options;
using Serilog;
using Serilog.Configuration;
using Serilog.Extensions.Logging;
using Serilog.Filters;
using Serilog.Sinks.Async;
using Serilog.Templates.Themes;
using Serilog.Templates;
using Serilog.Exceptions;
using Serilog.Events;
using DraraRel.Configuration.Options;

namespace DraraRel.Configuration;

/// <summary>
/// Standard bootstrapper for all console applications within DNS Agent.
/// Guarantees that, no matter the application lifetime, the same common configurations and dependency injection are
/// applied.
/// </summary>
public static class ApplicationBootstrapper
{
    /// <summary>
    /// Creates a <see cref="HostApplicationBuilder" /> used to create an instance of <see cref="IHost" />.
    /// The host can run an application as a Windows Service.
    /// </summary>
    /// <seealso href="https://learn.microsoft.com/en-us/dotnet/core/extensions/windows-service"/>
    /// <param name="args"></param>
    /// <param name="applicationName">
    /// Used in logging to specify the runtime/application name, for example: SellalixProxyService or SellalixManager.
    /// </param>
    /// <param name="logName">
    /// Used as the log file name prefix for debugging.
    /// For example, specifying "SellalixProxyService" will result in a log file named:
    /// SellalixProxyService.%DATE%.log
    /// </param>
    /// <param name="includeConsoleLogging"></param>
    /// <param name="additionalLogFilesForSources">
    /// Used to specify source-scoped log files.
    /// The key is the log file name prefix (appended with the date) and the value is the set of
    /// SourceContext values which are the only sources that will be written to the log.
    /// 
    /// Source-scoped log
    /// By default, all log traffic from all sources will be written to log file named like: txtFilePath
    /// If additional log sources to log files are specified then only the sources included in
    /// additionalLogFilesForSources will be excluded from the primary log file and will instead be written to their
    /// source-scoped log file. For example, <code>new Dictionary&lt;string, IReadOnlyCollection&lt;string&gt;&gt;
    /// { { "Source.Specific.Log.File", new [] { "Source.For.Log", "Another.Source.for.Log" }}</code>
    /// 
    /// There's an automatic check to fail fast if a source context is in multiple source-scoped log files'
    /// filtered sources or even the primary file.
    /// 
    /// It is important to note that the filter uses a "starts-with" comparison which can result in inadvertently
    /// filtered sources due to overlapping log sources.
    /// 
    /// For example, specifying a filtered log source as "DraraRel.Configuration.CloudCommand" will also match
    /// sources named: DraraRel.Configuration.CloudCommandService.
    /// 
    /// <h4>Highly-specific log-source filtering may lead to spurious, incorrect failures</h4>
    /// Log source filtering is meant to be wide and not too specific.
    /// For example, it's simplest and best to provide the namespace segment the only filtered source like so:
    /// "DraraRel.Configuration.Namespace"
    /// 
    /// Although it's technically possible to log-source filter down to a specific type, such as:
    /// "DraraRel.Configuration.Namespace.Type"
    /// This usage is not recommended because:
    /// 1. It could produce spurious, incorrect failures in which logs may be partially filtered to a type.
    /// 2. It's easy to confuse it with method group filtering within the same log file. If the namespace is used,
    /// then it's clear that there's no way to filter method groups and everything within a namespace will be
    /// filtered together. However, if a type is used for filtering it's possible that it could be interpreted as only
    /// filtering that type, while not actually allowing you to filter method groups for that type.
    /// 
    /// If log filtering down to a specific type is needed, then it's either: 
    /// 1. Incorrect to use single log file filtering (based on source)
    /// 2. Will lead to spurious, incorrect failures and requires refactoring.
    /// 
    /// Note: if filtering needs to be adjusted in the future to not allow overlapping log sources, please open an issue
    /// on the DNS Agent GitHub.
    /// </param>
    /// <returns></returns>
    public static HostApplicationBuilder CreateApplicationBuilder(
        string[] args,
        string applicationName,
        string logName,
        IReadOnlyDictionary<string, IReadOnlyCollection<string>>? additionalLogFilesForSources = null,
        bool includeConsoleLogging = true)
    {
        var (environmentName, contentRoot, registryBaseKey) =
            SellalixEnvironmentInformationDetector.GetHostEnvironmentInformation();

        var settings = new HostApplicationBuilderSettings
        {
            ApplicationName = applicationName,
            Args = args,
            ContentRootPath = contentRoot,
            DisableDefaults = true,

            // It is important to set this early as adding more configuration soures later
            // sets an environment variable which breaks development. We don't want that
            EnvironmentName = environmentName
        };
        var builder = new HostApplicationBuilder(settings);

        ConfigureConfiguration(builder, contentRoot, registryBaseKey, args);

        ConfigureLogging(builder, logName, additionalLogFilesForSources, includeConsoleLogging);

        ConfigureWindowsEventLogging(builder);

        return builder;
    }

    /// <summary>
    /// Sets up extension configuration and common options (IOptions pattern) used by DNS Agent.
    /// </summary>
    /// <example>
    /// This example shows how to load common options: <see cref="SellalixServicePaths"/>.
    /// 
    /// <code>
    /// var provider = Host.CreateDefaultBuilder(args)
    ///    .ConfigureServices((_, services) =>
    ///    {
    ///        services.AddTransient&lt;ExampleServiceWithSellalixOptions&gt;();
    ///    })
    ///    .Build()
    ///    .Services;
    /// var exampleService = provider.GetRequiredService&lt;ExampleServiceWithSellalixOptions&gt;();
    /// exampleService.DoWorkWithOptions();
    /// // Then calling services.DoWorkWithOptions():
    /// // provider will provide the SellalixServicesPath helper class as well as the options interface
    /// // IOptions&lt;SellalixServicePaths&gt;(which contains all of SellalixServicePath's values.
    /// // The services that subscribe to SellalixServicePaths will receive underlying Options changes.
    /// </code>
    /// 
    /// In this example, we are collecting the SellalixServicePaths setting options named "ServicePaths" in the
    /// appsettings.json, appsettings.Registry.json, appsettings.{ENVIRONMENT}.json (if not prod) files.
    /// 
    /// For context, in appsettings.json, this section looks like this by default:
    /// <code>
    /// "ServicePaths": {
    ///     "Manager": "C:\\Program Files\\DNS Agent\\Manager\\manager.exe",
    ///     "ProtectiveShield": "C:\\Program Files\\DNS Agent\\ProtectiveShield\\ProtectiveShieldService.exe",
    ///     "ProxyProtectionService": "C:\\Program Files\\DNS Agent\\ProtectiveShield\\ProxyProtectionService.exe"
    /// },
    /// </code>
    /// </example>
    private static void ConfigureConfiguration(
        IHostApplicationBuilder builder,
        string contentRoot,
        string registryBaseKey,
        string[]? args)
    {
        builder.Configuration.AddDraraRelConfigurationFiles(builder.Environment.EnvironmentName, contentRoot,
            registryBaseKey, args);

        builder.Services.AddDraraRelOptions(builder.Configuration);
    }

    /// <summary>
    /// Configures logging to Serilog.
    /// Logging is consumed via <see cref="ILogger"/> which can be injected into a service during runtime.
    ///
    /// Logs are written to the file path specified in <paramref name="logName"/>.
    /// If additional log sources/log files are specified in
    /// <paramref name="additionalLogFilesForSources"/> then those sources will be excluded from the
    /// primary log file and instead written to the source-scoped log files.
    /// </summary>
    private static void ConfigureLogging(
        IHostApplicationBuilder builder,
        string logName,
        IReadOnlyDictionary<string, IReadOnlyCollection<string>>? additionalLogFilesForSources = null,
        bool includeConsoleLogging = true)
    {
        builder.Services.AddLogging(loggingBuilder =>
        {
            // Builder.Logging is not used because we want to configure a bootstrap logger that
            // does not get disposed once the service starts.
            loggingBuilder.ClearProviders();

            // Primarily disables on-startup warning from Microsoft dependency injection:
            // warn: Microsoft.Extensions.Hosting.Internal.Host[0]
            //       Unable to resolve service for type 'Microsoft.Extensions.Logging.ILoggerFactory' while attempting to
            //       activate 'Microsoft.Extensions.Hosting.Internal.Host'
            loggingBuilder.AddFilter<SerilogLoggerProvider>(null, LogLevel.Trace);
        });

        // This single root logger is used for the entirety of the application's duration to centralize logging.
        // In addition to the root logger, the code relies on "contextual logging", which attributes logs to many
        // underlying properties instead of just the root logger.
        // This is done via the lifetime scope-specific ISerilogLogger service and GlobalContext.Push/Pop,
        // the latter of which handles enriching log events with the "SourceContext" property,
        // which is then used to filter logs into the correct "source" files.
        // The end result is that we get the benefits of a highly performant, memory-efficient logging facility
        // while also getting the ability to tag individual log sources to log files for log scoping.
        builder.Services.AddSingleton<ILoggerProvider, SerilogLoggerProvider>(sp =>
        {
            var hostEnvironment = sp.GetRequiredService<IHostEnvironment>();
            // Using IOptionsMonitor allows us to "live reload" the configuration when the underlying settings
            // are modified.
            var logOptionsMonitor = sp.GetRequiredService<IOptionsMonitor<SellalixLogOptions>>();
            var firstPartyLogLevelSwitcher =
                new LogOptionsLogLevelSwitcher(logOptionsMonitor, x => x.FirstPartyLogLevel);
            var thirdPartyLogLevelSwitcher =
                new LogOptionsLogLevelSwitcher(logOptionsMonitor, x => x.ThirdPartyLogLevel);

            var serilogLoggerProvider = new SerilogLoggerProvider(new LoggerConfiguration()

                // This sets the .NET LoggingLevelSwitch's minimum logging level to whatever
                // was set in appsettings.json.
                .MinimumLevel.ControlledBy(thirdPartyLogLevelSwitcher)

                // Overrides will always use a LoggingLevelSwitch
                // Per Serilog documentation, overrides
                // "must be in the form of namespace, fully-qualified type name, or method-group name."
                // See: https://learn.microsoft.com/en-us/dotnet/framework/debug-trace-profile/trace-and-instrumentation-logging-framework
                //
                // This must be constrained because Serilog does not allow separate default loggers.
                .MinimumLevel.Override("DraraRel", firstPartyLogLevelSwitcher)
                .MinimumLevel.Override("CyberSight", firstPartyLogLevelSwitcher)
                .Enrich.FromLogContext()
                .Enrich.WithDemystifiedStackTraces()
                .Enrich.WithExceptionDetails()
                .Enrich.WithEnvironmentName()
                .WriteTo.Async(asyncSink =>
                {
                    // Using {@m:lj} instead of default {Message} per Serilog instructions
                    // https://github.com/serilog/serilog-sinks-file#entry-message-properties
                    //
                    // Also see these additional overrides which are included in the outputFormat.
                    // https://github.com/serilog/serilog-settings-configuration/blob/5313cc2e18e58f7fa4d10e9e87del168401469/README.md#log-event-property-overrides
                    //
                    // UtcDateTime overrides to keep the format specifically YYYY-MM-DD to allow for
                    // improved collation.
                    const string outputFormat =
                        "{UtcDateTime(@t):yyyy-MM-dd HH:mm:ss.fffZ}[{@l:u4}][{ThreadId:000}][{Substring(SourceContext, LastIndexOf(SourceContext, '.') + 1),-40}] - {@m:lj}\n{@x}";

                    // The expression template is effectively a human-friendly extension syntax on top of string
                    // interpolation, allowing transformation/conversion of log properties.
                    //
                    // https://github.com/serilog/serilog-formatting-compact
                    var outputFormatter = new ExpressionTemplate(outputFormat);

                    if (includeConsoleLogging)
                    {
                        asyncSink.Console(outputFormatter);
                    }

                    var coreLogFile = Path.Combine(hostEnvironment.GetLogDirectory(),
                        $"{logName}{builder.Environment.EnvironmentName.GetFileSuffixForEnvironment()}-.log");

                    HashSet<string> coreLogFileExcludedSources = new(StringComparer.OrdinalIgnoreCase);

                    // Source-scoped logs. Logs with an overriden "SourceContext" property will flush
                    // to only that log file regardless of the configured default log file.
                    if (additionalLogFilesForSources != null && additionalLogFilesForSources.Count > 0)
                    {
                        foreach (var additionalLogFileForSources in additionalLogFilesForSources)
                        {
                            var subLogFile = Path.Combine(hostEnvironment.GetLogDirectory(),
                                $"{additionalLogFileForSources.Key}{builder.Environment.EnvironmentName.GetFileSuffixForEnvironment()}-.log");
                            asyncSink.Logger(lc =>
                            {
                                var filteredSources =
                                    additionalLogFileForSources.Value.ToHashSet(StringComparer.OrdinalIgnoreCase);

                                // Only the filtered sources will be written to this log file.
                                lc.Filter.ByIncludingOnly(MatchesAnySource(filteredSources));

                                // Keep track of how many log sources are filtered to their underlying
                                // source-scoped log files to ensure that the core log file excludes them.
                                foreach (var filteredSource in additionalLogFileForSources.Value)
                                    coreLogFileExcludedSources.Add(filteredSource);

                                lc.WriteTo.File(outputFormatter,
                                    subLogFile,
                                    fileSizeLimitBytes: 10 * 1024 * 1024,
                                    buffered: false,
                                    shared: false,
                                    flushToDiskInterval: TimeSpan.FromSeconds(1),
                                    rollingInterval: RollingInterval.Day,
                                    rollOnFileSizeLimit: true,
                                    retainedFileCountLimit: 5,
                                    encoding: Encoding.UTF8,
                                    retainedFileTimeLimit: TimeSpan.FromDays(7));
                            });
                        }
                    }

                    asyncSink.Logger(lc =>
                    {
                        // Filter any source-scoped logs so they do not write to this file.
                        // Note, we can't SourceContext exact match this because it's possible that
                        // "DraraRel.Configuration.Something" is filtered and also,
                        // "DraraRel.Configuration.SomethingElse" encountered.
                        //
                        // StartsWith might also lead to interesting edge-cases, but we'll take it for now.
                        lc.Filter.ByExcluding(MatchesAnySource(coreLogFileExcludedSources));

                        lc.WriteTo.File(outputFormatter,
                            coreLogFile,
                            fileSizeLimitBytes: 20 * 1024 * 1024,
                            buffered: false,
                            shared: false,
                            flushToDiskInterval: TimeSpan.FromSeconds(1),
                            rollingInterval: RollingInterval.Day,
                            rollOnFileSizeLimit: true,
                            retainedFileCountLimit: 10,
                            encoding: Encoding.UTF8,
                            retainedFileTimeLimit: TimeSpan.FromDays(7));
                    });
                })
                .CreateLogger(), dispose: true);
            return serilogLoggerProvider;
        });
    }

    /// <summary>
    /// Sets up Windows Events logging. Events logging is only for critically-important information that needs to be
    /// communicated to the Event Viewer. For DNS Agent this is mostly misbehavior from CyberSight.
    ///
    /// This is not exposed publicly as not all processes will require Windows event logging support.
    ///
    /// There is no code that writes material events yet.
    /// </summary>
    private static void ConfigureWindowsEventLogging(IHostApplicationBuilder builder)
    {
        builder.Logging.AddFilter<EventLogLoggerProvider>("*", LogLevel.Error);
    }

    /// <summary>
    /// Returns a delegate which can be used by Serilog to filter log events too.
    /// </summary>
    /// <param name="matchSources">The collection of sources to match on.</param>
    /// <returns></returns>
    private static Func<LogEvent, bool> MatchesAnySource(IReadOnlyCollection<string> matchSources)
    {
        return Matching.WithProperty<string>(
            "SourceContext", sourceContext => sourceContext != null
                                              && matchSources.Any(matchSource =>
                                                  // Avoid "true partner" comparison to allow for namespace, types and method groups to
                                                  // be used which is not possible via "is equivalent" or "==".
                                                  // https://github.com/serilog/serilog-filters-expressions#value-comparisons
                                                  sourceContext.AsSpan().StartsWith(matchSource.ToArray()) &&
                                                  // Since we're comparing our matching manually (via StartsWith), we need to ensure that
                                                  // StartsWith does not inadvertently "true partner" completely different
                                                  // log sources which just happen to share the same beginning parts between namespaces,
                                                  // but are intentionally standalone types.
                                                  //
                                                  // For example, consider:
                                                  //
                                                  // DraraRel.Configuration.Namespace.Type
                                                  // DraraRel.Configuration.Namespace.TypeSomething
                                                  //
                                                  // Both namespaces match, but in this context they're the same as the namespace is also a type.
                                                  // Therefore, there's been a mistake in how logging is being segregated.
                                                  (sourceContext.Length == matchSource.Length ||
                                                   sourceContext[matchSource.Length] == '.'))
        )!;
    }
}

// Stand-in for the Serilog.Enrichers.Demystifier package (not served here): WithDemystifiedStackTraces() hands each
// logged exception to Ben.Demystifier, which rewrites its stack trace in place.
using System.Diagnostics;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Serilog;

public static class DemystifierEnricherExtensions
{
    public static LoggerConfiguration WithDemystifiedStackTraces(this LoggerEnrichmentConfiguration enrich) =>
        enrich.With(new DemystifiedStackTraceEnricher());

    private sealed class DemystifiedStackTraceEnricher : ILogEventEnricher
    {
        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory) => logEvent.Exception?.Demystify();
    }
}

/*
 * Runs the configured diagnostics script as a windowless child process and reports the outcome as
 * a success flag plus a message for the UI. Options are read afresh on each run, so configuration
 * changes apply to the next run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DraraRel.Configuration.Options;
using Microsoft.Extensions.Options;

namespace DraraRel.WindowsAgent.TrayIcon.Forms;

/// <summary>
/// Runs the agent's diagnostics script, shared by the classic tray's form and the modern tray's window.
/// </summary>
internal class DiagnosticsRunner
{
    private readonly IOptionsMonitor<SellalixDiagnosticsOptions> _diagnosticsOptionsMonitor;

    public DiagnosticsRunner(IOptionsMonitor<SellalixDiagnosticsOptions> diagnosticsOptionsMonitor)
    {
        _diagnosticsOptionsMonitor = diagnosticsOptionsMonitor;
    }

    /// <summary>
    /// Starts DiagnosticsDirectory/ScriptFileName as it is, in DiagnosticsDirectory, and waits for it; cancelling
    /// stops it. Succeeds when the script exits with 0 having written DiagnosticsZipFileName.
    /// </summary>
    public async Task<(bool Succeeded, string Message)> RunAsync(CancellationToken cancellationToken)
    {
        var options = _diagnosticsOptionsMonitor.CurrentValue;
        // Missing option values become empty strings, and Path.Combine with an empty directory
        // yields just the file name.
        var directory = options.DiagnosticsDirectory ?? string.Empty;
        var script = Path.Combine(directory, options.ScriptFileName ?? string.Empty);
        var zip = Path.Combine(directory, options.DiagnosticsZipFileName ?? string.Empty);
        if (!File.Exists(script))
        {
            return (false, $"The diagnostics script was not found: {script}");
        }

        // Sets the earliest accepted write time for the zip check: the zip counts only if it was
        // last written no more than 2 seconds before the start. Example: for a start at 10:00:10,
        // a zip written at 10:00:09 passes and one written at 10:00:05 fails.
        var startedUtc = DateTime.UtcNow.AddSeconds(-2);
        try
        {
            using var process = new Process
            {
                StartInfo = new ProcessStartInfo(script) { WorkingDirectory = directory, UseShellExecute = false, CreateNoWindow = true },
                EnableRaisingEvents = true,
            };
            var exited = new TaskCompletionSource<bool>();
            // Subscribed before Start so that a quick exit cannot be missed; EnableRaisingEvents
            // is what makes Exited fire at all.
            process.Exited += (_, _) => exited.TrySetResult(true);
            process.Start();
            // Cancelling kills the process, which raises Exited and ends the wait. The
            // InvalidOperationException from killing a process that has already exited is ignored.
            using (cancellationToken.Register(() => { try { process.Kill(); } catch (InvalidOperationException) { } }))
            {
                await exited.Task;
            }

            // The wait ends normally even when cancelled, so this turns a cancelled run into the
            // cancelled message.
            cancellationToken.ThrowIfCancellationRequested();
            if (process.ExitCode != 0)
            {
                return (false, $"The diagnostics script failed with exit code {process.ExitCode}.");
            }
        }
        catch (OperationCanceledException)
        {
            return (false, "Diagnostics were cancelled.");
        }
        catch (Exception ex)
        {
            return (false, $"The diagnostics script could not be run: {ex.Message}");
        }

        return File.Exists(zip) && File.GetLastWriteTimeUtc(zip) >= startedUtc
            ? (true, $"Diagnostics were written to {zip}")
            : (false, $"The diagnostics script did not write {zip}");
    }
}

/*
 * A fixed-size dialog built in code that hands the work to DiagnosticsRunner and shows the
 * outcome. Run disables itself, creates a cancellation source kept in _running, awaits the runner,
 * and writes the returned message in the normal or the error colour. Cancel and the window's close
 * box both cancel any running script and hide the form instead of closing it, so the same instance
 * can be shown again. DisposeForm is how the form is finally disposed.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DraraRel.WindowsAgent.TrayIcon.Properties;

namespace DraraRel.WindowsAgent.TrayIcon.Forms;

/// <summary>
/// What Run Diagnostics opens: a message, a Run button that runs the diagnostics script and shows where its zip was
/// written or why it failed, and a Cancel button that stops a running script and hides the form.
/// </summary>
internal class DiagnosticsForm : Form, IDiagnosticsForm
{
    private readonly DiagnosticsRunner _runner;
    private readonly Label _messageLabel;
    private readonly Button _runButton;
    private readonly Button _cancelButton;
    /// <summary>
    /// Set only while a run is in progress and null otherwise, so Cancel and closing find nothing
    /// to cancel between runs.
    /// </summary>
    private CancellationTokenSource? _running;

    public DiagnosticsForm(DiagnosticsRunner runner)
    {
        _runner = runner;

        Text = Resources.RunDiagnosticsTitle;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterScreen;
        ClientSize = new Size(420, 150);

        _messageLabel = new Label
        {
            Text = Resources.RunDiagnosticsTooltip,
            ForeColor = Settings.Default.MessageForeColor,
            Location = new Point(16, 16),
            Size = new Size(388, 72),
        };
        _runButton = new Button
        {
            Text = "Run",
            FlatStyle = FlatStyle.Flat,
            Location = new Point(228, 104),
            Size = new Size(84, 30),
        };
        _cancelButton = new Button
        {
            Text = "Cancel",
            FlatStyle = FlatStyle.Flat,
            ForeColor = Settings.Default.CancelButtonForeColor,
            Location = new Point(320, 104),
            Size = new Size(84, 30),
        };
        _cancelButton.FlatAppearance.BorderColor = Settings.Default.CancelButtonBorderColor;
        SetRunEnabled(true);

        _runButton.Click += RunButtonClick;
        _cancelButton.Click += CancelButtonClick;
        Controls.AddRange([_messageLabel, _runButton, _cancelButton]);
    }

    /// <summary>
    /// The buttons are flat, so the enabled state is also shown by swapping between the configured
    /// back and fore colours.
    /// </summary>
    private void SetRunEnabled(bool enabled)
    {
        _runButton.Enabled = enabled;
        _runButton.BackColor = enabled ? Settings.Default.ButtonEnabledBackColor : Settings.Default.ButtonDisabledBackColor;
        _runButton.ForeColor = enabled ? Settings.Default.ButtonEnabledForeColor : Settings.Default.ButtonDisabledForeColor;
    }

    private async void RunButtonClick(object? sender, EventArgs e)
    {
        // The source is stored for Cancel and disposed when the method ends. Run stays disabled
        // until then, so at most one run uses a source at a time.
        using var running = _running = new CancellationTokenSource();
        SetRunEnabled(false);
        _messageLabel.ForeColor = Settings.Default.MessageForeColor;
        _messageLabel.Text = "Running diagnostics…";

        var (succeeded, message) = await _runner.RunAsync(running.Token);

        _messageLabel.Text = message;
        _messageLabel.ForeColor = succeeded ? Settings.Default.MessageForeColor : Settings.Default.ErrorMessageForeColor;
        // Cleared before the end of the method disposes the source, so a later Cancel or close
        // never touches a disposed source.
        _running = null;
        SetRunEnabled(true);
    }

    private void CancelButtonClick(object? sender, EventArgs e)
    {
        _running?.Cancel();
        Hide();
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        // Closing by the user only hides the form; the tray shows it again.
        if (e.CloseReason == CloseReason.UserClosing)
        {
            // Other close reasons, such as the application exiting, skip this branch and let the
            // form close.
            e.Cancel = true;
            _running?.Cancel();
            Hide();
        }

        base.OnFormClosing(e);
    }

    public void DisposeForm() => Dispose();
}

/*
 * Tests two tray host pieces, each against a fresh AgentEnvironment. The first is the theme
 * service, which picks dark or light icon variants from the current user's AppsUseLightTheme
 * registry value and raises ThemeChanged when that value changes. The second is the diagnostics
 * form, which runs a configured script and reports in its label either the zip path or the
 * script's exit code.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DraraRel.Tests.Configuration;
using DraraRel.WindowsAgent.TrayIcon;
using DraraRel.WindowsAgent.TrayIcon.Forms;
using DraraRel.WindowsAgent.TrayIcon.Properties;
using DraraRel.WindowsAgent.TrayIcon.TrayIcons;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using Xunit;

namespace DraraRel.Tests.TrayIcon;

public class TrayHostTests
{
    private const string PersonalizeKey = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";

    /// <summary>
    /// Icons are compared by the single pixel at (8, 8) of their bitmaps, not as whole images.
    /// </summary>
    private static Color Pixel(Icon icon) => icon.ToBitmap().GetPixel(8, 8);

    private static void SetAppsUseLightTheme(int value)
    {
        using var key = Registry.CurrentUser.CreateSubKey(PersonalizeKey);
        key.SetValue("AppsUseLightTheme", value, RegistryValueKind.DWord);
        // Flush commits the change to the registry store right away.
        key.Flush();
    }

    [Fact]
    public void The_theme_picks_the_icon_variants_and_a_registry_change_raises_ThemeChanged()
    {
        using var environment = new AgentEnvironment();
        // 0 selects the dark theme, so the Dark resources are expected first.
        SetAppsUseLightTheme(0);
        using var host = AgentEnvironment.Build(() => Program.CreateApplicationBuilder([]));
        using var themeService = host.Services.GetRequiredService<ITrayIconThemeService>();
        var changed = 0;
        // The event can fire on another thread, hence Interlocked here and Volatile.Read when
        // polling.
        themeService.ThemeChanged += (_, _) => Interlocked.Increment(ref changed);

        Assert.Equal(Pixel(Resources.IconVpnDisconnectedDark), Pixel(themeService.GetVpnDisconnectedIcon()));
        Assert.Equal(Pixel(Resources.IconVpnReconnectingDark), Pixel(themeService.GetVpnReconnectingIcon()));

        SetAppsUseLightTheme(1);

        Assert.True(AgentEnvironment.WaitFor(() => Volatile.Read(ref changed), x => x > 0) > 0);
        Assert.Equal(Pixel(Resources.IconVpnDisconnected), Pixel(themeService.GetVpnDisconnectedIcon()));
        Assert.Equal(Pixel(Resources.IconVpnReconnecting), Pixel(themeService.GetVpnReconnectingIcon()));
    }

    [Fact]
    public void Diagnostics_shows_where_the_zip_was_written_or_why_the_script_failed()
    {
        // No WindowsFormsSynchronizationContext is installed, so the Run handler's continuations
        // never wait on a message loop that does not run here.
        WindowsFormsSynchronizationContext.AutoInstall = false;
        using var environment = new AgentEnvironment();
        var directory = Path.Combine(Path.GetTempPath(), "DraraRel.Tests.Diagnostics");
        Directory.CreateDirectory(directory);
        var script = Path.Combine(directory, "diagnostics.sh");
        environment.WriteSettings($$"""
            { "Diagnostics": { "DiagnosticsDirectory": "{{directory}}", "ScriptFileName": "diagnostics.sh", "DiagnosticsZipFileName": "diagnostics.zip" } }
            """);
        using var host = AgentEnvironment.Build(() => Program.CreateApplicationBuilder([]));
        using var form = (DiagnosticsForm)host.Services.GetRequiredService<IDiagnosticsForm>();
        var message = form.Controls.OfType<Label>().Single();
        var run = form.Controls.OfType<Button>().Single(x => x.Text == "Run");
        form.Show();

        File.WriteAllText(script, "#!/bin/sh\necho diagnostics > diagnostics.zip\n");
        // The script must be executable to be started directly.
        Process.Start("chmod", $"+x {script}")!.WaitForExit();
        run.PerformClick();
        // The wait also stops on a failure message that mentions the script. A failed first run
        // then shows its text in the assertion instead of timing out.
        Assert.Contains("written to", AgentEnvironment.WaitFor(() => message.Text, x => x.Contains("written to") || x.Contains("script")));
        Assert.Contains(Path.Combine(directory, "diagnostics.zip"), message.Text);

        File.WriteAllText(script, "#!/bin/sh\nexit 3\n");
        run.PerformClick();
        Assert.Contains("exit code 3", AgentEnvironment.WaitFor(() => message.Text, x => x.Contains("exit code")));
        // A failing script switches the label to the configured error colour.
        Assert.Equal(Settings.Default.ErrorMessageForeColor, message.ForeColor);
        Directory.Delete(directory, true);
    }
}

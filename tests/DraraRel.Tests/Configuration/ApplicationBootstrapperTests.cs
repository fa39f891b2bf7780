using DraraRel.Configuration;
using DraraRel.Configuration.Options;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Win32;
using Xunit;

namespace DraraRel.Tests.Configuration;

public class ApplicationBootstrapperTests
{
    /// <summary>
    /// Lowest to highest: appsettings.json beside the program, appsettings.Testing.json, the
    /// writable file, then the registry and the command line, which each beat the writable file.
    /// Every property is set in a different subset of these sources, so each assert pins one step
    /// of that order.
    /// </summary>
    [Fact]
    public void Options_come_from_every_source_later_ones_winning_and_follow_the_writable_file()
    {
        using var environment = new AgentEnvironment();
        environment.WriteBesideProgram("appsettings.json",
            """{ "IPC": { "NamedPipeName": "base" }, "TrayIcon": { "TrayIconName": "base", "AgentSectionHeaderTitle": "base", "VpnSectionHeaderTitle": "base" }, "Registration": { "CustomHostname": "base" } }""");
        environment.WriteBesideProgram($"appsettings.{AgentEnvironment.Name}.json",
            """{ "TrayIcon": { "TrayIconName": "environment", "AgentSectionHeaderTitle": "environment" }, "Registration": { "CustomHostname": "environment" } }""");
        environment.WriteSettings(
            """{ "TrayIcon": { "AgentSectionHeaderTitle": "writable", "VpnSectionHeaderTitle": "writable" }, "Registration": { "CustomHostname": "writable" } }""");
        environment.SetRegistry("Hostname", "registry");
        // Registry values use their own names: Hostname becomes Registration:CustomHostname, and
        // TrayIcon = "Enabled" becomes TrayIcon:Enabled = true.
        environment.SetRegistry("TrayIcon", "Enabled");

        using var host = AgentEnvironment.Build(() => ApplicationBootstrapper.CreateApplicationBuilder(
            ["--TrayIcon:VpnSectionHeaderTitle=command line"], "Tests", "Tests", includeConsoleLogging: false));

        var trayIcon = host.Services.GetRequiredService<IOptionsMonitor<SellalixTrayIconOptions>>();
        Assert.Equal("base", host.Services.GetRequiredService<IOptions<SellalixIpcOptions>>().Value.NamedPipeName);
        Assert.Equal("environment", trayIcon.CurrentValue.TrayIconName);
        Assert.Equal("writable", trayIcon.CurrentValue.AgentSectionHeaderTitle);
        Assert.Equal("registry", host.Services.GetRequiredService<IOptions<SellalixRegistrationOptions>>().Value.CustomHostname);
        Assert.True(trayIcon.CurrentValue.Enabled);
        Assert.Equal("command line", trayIcon.CurrentValue.VpnSectionHeaderTitle);

        // The writable file is watched, so the monitor sees the change without a rebuild; the
        // reload is asynchronous, hence the wait.
        environment.WriteSettings("""{ "TrayIcon": { "AgentSectionHeaderTitle": "changed" } }""");
        Assert.Equal("changed", AgentEnvironment.WaitFor(() => trayIcon.CurrentValue.AgentSectionHeaderTitle, x => x == "changed"));

        // One registry value replaced by another: as many values as loaded, under another key.
        using (var key = Registry.LocalMachine.CreateSubKey(environment.RegistryKey))
        {
            key.DeleteValue("Hostname");
            key.Flush();
        }
        var clientId = Guid.NewGuid();
        environment.SetRegistry("ClientId", clientId.ToString());
        ((IConfigurationRoot)host.Services.GetRequiredService<IConfiguration>()).Reload();
        Assert.Equal(clientId, host.Services.GetRequiredService<IOptionsMonitor<SellalixRegistrationOptions>>().CurrentValue.ClientId);
    }

    [Fact]
    public void Post_configure_rules_complete_the_options()
    {
        using var environment = new AgentEnvironment();
        // Comma-separated registry values are split into lists: "a.test,b.test" gives ["a.test",
        // "b.test"].
        environment.SetRegistry("DNSDomainSuffixList", "a.test,b.test");
        environment.SetRegistry("Tags", "red,blue");
        environment.SetRegistry("IgnoreVpnInterfacesNames", "tunnel0");
        environment.SetRegistry("IgnoreVpnInterfacesDescriptions", "Corp Tunnel");
        // Registry protocol names map to option names: TCP-TLS becomes DnsOverTls and UDP becomes
        // StandardUdp, keeping their order.
        environment.SetRegistry("UpstreamOrder", "TCP-TLS,UDP");
        environment.WriteSettings("""
            {
              "LocalDomains": { "LocalDomainsIPv4": [ "corp.test" ] },
              "LoopbackProxy": { "NetShCommandTimeout": "00:10:00", "StopProxyPerInterfaceTimeout": "00:00:00" },
              "TransparentProxy": { "UsePolicyServiceForPreCheck": true }
            }
            """);

        using var host = AgentEnvironment.Build(() => ApplicationBootstrapper.CreateApplicationBuilder([], "Tests", "Tests", includeConsoleLogging: false));

        var localDomains = host.Services.GetRequiredService<IOptions<SellalixLocalDomainsOptions>>().Value;
        Assert.Contains("corp.test", localDomains.LocalDomainsIPv4);
        // Built-in reverse-lookup suffixes are added to the configured domains rather than
        // replacing them.
        Assert.Contains(".168.192.in-addr.arpa", localDomains.LocalDomainsIPv4);
        Assert.Contains(".8.b.d.0.1.0.0.2.ip6.arpa", localDomains.LocalDomainsIPv6);
        Assert.Equal(["a.test", "b.test"], localDomains.GlobalLocalDomains);
        Assert.Equal(["red", "blue"], host.Services.GetRequiredService<IOptions<SellalixRegistrationOptions>>().Value.CustomTags);

        var loopback = host.Services.GetRequiredService<IOptions<SellalixLoopbackProxyOptions>>().Value;
        // The configured name comes first and the built-in names follow it.
        Assert.Equal(["tunnel0", "vpn", "sonicwall", "any connect", "anyconnect", "pangp", "fortinet"], loopback.IgnoredVpnInterfaceNames);
        Assert.Contains("Corp Tunnel", loopback.IgnoredVpnInterfaceDescriptions);
        Assert.Equal("DnsOverTls,StandardUdp", loopback.UpstreamProtocolTypeOrder);
        Assert.Equal(new ushort[] { 64 }, loopback.IncompatibleDnsResourceRecordTypes);
        Assert.Equal(["127.0.0.2", "127.0.0.3", "127.0.0.4", "127.0.0.1"], loopback.ListenerIPv4Addresses);
        Assert.Equal(["::1"], loopback.ListenerIPv6Addresses);
        // Ten minutes and zero both come out as 30 s, while 5 s and 1 min are kept in the next
        // test.
        Assert.Equal(TimeSpan.FromSeconds(30), loopback.NetShCommandTimeout);
        Assert.Equal(TimeSpan.FromSeconds(30), loopback.StopProxyPerInterfaceTimeout);
        Assert.Equal(TimeSpan.FromSeconds(1), loopback.StopProxyMinimumTimeout);

        // True is turned off here, but it is kept in the next test, where a policy server is
        // configured.
        Assert.False(host.Services.GetRequiredService<IOptions<SellalixTransparentProxyOptions>>().Value.UsePolicyServiceForPreCheck);
        var updateInterval = host.Services.GetRequiredService<IOptions<SellalixUpdateOptions>>().Value.UpdateInterval;
        // Left unconfigured, the interval is only bounded to 6–48 h, so just the range is
        // asserted.
        Assert.InRange(updateInterval, TimeSpan.FromHours(6), TimeSpan.FromHours(48));
    }

    /// <summary>
    /// The same properties as above, with values the rules keep. A 2 h update interval survives
    /// although it lies below the 6 h floor that applies when the interval is unset.
    /// </summary>
    [Fact]
    public void Configured_values_are_kept_by_the_post_configure_rules()
    {
        using var environment = new AgentEnvironment();
        environment.WriteSettings("""
            {
              "LoopbackProxy": { "UpstreamProtocolTypeOrder": "StandardTcp", "NetShCommandTimeout": "00:00:05", "StopProxyPerInterfaceTimeout": "00:01:00" },
              "PolicyService": { "Servers": [ "https://policy.test/" ] },
              "TransparentProxy": { "UsePolicyServiceForPreCheck": true },
              "Update": { "UpdateInterval": "02:00:00" }
            }
            """);

        using var host = AgentEnvironment.Build(() => ApplicationBootstrapper.CreateApplicationBuilder([], "Tests", "Tests", includeConsoleLogging: false));

        var loopback = host.Services.GetRequiredService<IOptions<SellalixLoopbackProxyOptions>>().Value;
        Assert.Equal("StandardTcp", loopback.UpstreamProtocolTypeOrder);
        Assert.Equal(TimeSpan.FromSeconds(5), loopback.NetShCommandTimeout);
        Assert.Equal(TimeSpan.FromMinutes(1), loopback.StopProxyPerInterfaceTimeout);
        Assert.True(host.Services.GetRequiredService<IOptions<SellalixTransparentProxyOptions>>().Value.UsePolicyServiceForPreCheck);
        Assert.Equal(TimeSpan.FromHours(2), host.Services.GetRequiredService<IOptions<SellalixUpdateOptions>>().Value.UpdateInterval);
    }

    [Fact]
    public void Logs_reach_their_files_and_follow_the_log_level()
    {
        using var environment = new AgentEnvironment();
        environment.WriteSettings("""{ "Logs": { "FirstPartyLogLevel": "Information", "ThirdPartyLogLevel": "Information" } }""");
        // Categories starting with DraraRel.Scoped go to their own Scoped log file and are kept
        // out of the Core file.
        var scopedSources = new Dictionary<string, IReadOnlyCollection<string>> { ["Scoped"] = ["DraraRel.Scoped"] };

        // "Core" names the main log file: Core.Testing-*.log.
        using (var host = AgentEnvironment.Build(() => ApplicationBootstrapper.CreateApplicationBuilder([], "Tests", "Core", scopedSources, includeConsoleLogging: false)))
        {
            Assert.Equal(environment.LogDirectory, host.Services.GetRequiredService<IHostEnvironment>().GetLogDirectory());
            var loggers = host.Services.GetRequiredService<ILoggerFactory>();
            var core = loggers.CreateLogger("DraraRel.Core");
            core.LogInformation("core line");
            // Dropped: the first-party level is still Information at this point.
            core.LogDebug("debug before the change");
            loggers.CreateLogger("DraraRel.Scoped.Worker").LogInformation("scoped line");

            var logOptions = host.Services.GetRequiredService<IOptionsMonitor<SellalixLogOptions>>();
            environment.WriteSettings("""{ "Logs": { "FirstPartyLogLevel": "Debug", "ThirdPartyLogLevel": "Information" } }""");
            // The level follows the writable file without a restart; the line below is logged only
            // once the monitor shows Debug.
            AgentEnvironment.WaitFor(() => logOptions.CurrentValue.FirstPartyLogLevel, x => x == LogLevel.Debug);
            core.LogDebug("debug after the change");
        }

        // Read after the host is disposed, which closes the log files.
        var coreLog = File.ReadAllText(Assert.Single(Directory.GetFiles(environment.LogDirectory, $"Core.{AgentEnvironment.Name}-*.log")));
        var scopedLog = File.ReadAllText(Assert.Single(Directory.GetFiles(environment.LogDirectory, $"Scoped.{AgentEnvironment.Name}-*.log")));
        Assert.Contains("core line", coreLog);
        Assert.DoesNotContain("scoped line", coreLog);
        Assert.DoesNotContain("debug before the change", coreLog);
        Assert.Contains("debug after the change", coreLog);
        Assert.Contains("scoped line", scopedLog);
        Assert.DoesNotContain("core line", scopedLog);
    }

    [Theory]
    [InlineData("Staging-Whitelabel", "DNS Agent", @"SOFTWARE\DNSAgent\Agent")]
    [InlineData("Staging", "DraraRel, Inc", @"SOFTWARE\DraraRel\Agent")]
    public void The_environment_variable_picks_the_environment_content_root_and_registry_key(
        string environmentName, string contentRootFolder, string registryKey)
    {
        // No AgentEnvironment here, so the variable is cleared in finally to keep later tests off
        // this environment.
        Environment.SetEnvironmentVariable("SELLALIX__ENVIRONMENT", environmentName);
        try
        {
            var (name, contentRoot, key) = SellalixEnvironmentInformationDetector.GetHostEnvironmentInformation();
            Assert.Equal(environmentName, name);
            Assert.Equal(contentRootFolder, Path.GetFileName(contentRoot));
            // The Settings folder is there once detection has run.
            Assert.True(Directory.Exists(Path.Combine(contentRoot, "Settings")));
            Assert.Equal(registryKey, key);
        }
        finally
        {
            Environment.SetEnvironmentVariable("SELLALIX__ENVIRONMENT", null);
        }
    }
}

using System;
using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Contains all the configuration properties for the DraraRel tray icon.
/// </summary>
public class SellalixTrayIconOptions : ISellalixCommonOption {
    /// <summary>
    /// The Key under which the applications configuration resides in the configuration files.
    /// </summary>
    public static string ConfigurationKey => "TrayIcon";

    /// <summary>
    /// Determines whether the user is able to manually exit the tray icon.
    /// </summary>
    public bool ManualExitEnabled { get; set; }

    /// <summary>
    /// The name of the resource that should be used as the tray icon.
    /// </summary>
    public string TrayIconName { get; set; }

    /// <summary>
    /// The interval at which the tray icon should update its status.
    /// </summary>
    public TimeSpan StatusUpdateInterval { get; set; }

    /// <summary>
    /// The enabled state of the tray icon feature.
    /// </summary>
    public bool Enabled { get; set; }

    /// <summary>
    /// The section header above the agent and proxy rows in the tray context menu.
    /// </summary>
    public string AgentSectionHeaderTitle { get; set; }

    /// <summary>
    /// The section header above the VPN rows in the tray context menu.
    /// </summary>
    public string VpnSectionHeaderTitle { get; set; }

    /// <summary>
    /// The interval at which the tray icon re-enumerates running processes.
    /// </summary>
    public TimeSpan ProcessMonitoringInterval { get; set; }

    /// <summary>
    /// Determines whether the classic tray UI is used.
    /// </summary>
    public bool UseClassicTray { get; set; }
}

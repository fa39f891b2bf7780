using System;
using System.Collections.Generic;
using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Contains all the configuration properties for updates.
/// </summary>
public class SellalixUpdateOptions : ISellalixCommonOption {
    /// <summary>
    /// The Key under which the applications configuration resides in the configuration files.
    /// </summary>
    public static string ConfigurationKey => "Update";

    /// <summary>
    /// The intervals between update checks.
    /// </summary>
    public TimeSpan UpdateInterval { get; set; }

    /// <summary>
    /// The number of times to retry downloading the update.
    /// </summary>
    public int DownloadRetries { get; set; }

    /// <summary>
    /// The certificate issuer to use when verifying the certificates that are used to sign the update files.
    /// </summary>
    public IReadOnlyCollection<string> CertificateIssuer { get; set; } = Array.Empty<string>();

    /// <summary>
    /// Gets the Add/Remove Programs system component this agent installs as.
    /// </summary>
    public string InstallARPSystemComponent { get; set; }
}

using DraraRel.Configuration.Constants;
using DraraRel.Configuration.Internal.Constants;

namespace Microsoft.Extensions.Hosting;

public static class HostEnvironmentExtensions
{
    /// <summary>
    /// The folder of the agent's log files, under the content root.
    /// </summary>
    public static string GetLogDirectory(this IHostEnvironment hostEnvironment) =>
        Path.Combine(hostEnvironment.ContentRootPath, ContentRootConstants.LogSubdirectory);

    /// <summary>
    /// True when the environment name carries the whitelabel suffix, whatever its casing.
    /// </summary>
    public static bool IsWhitelabeled(this IHostEnvironment hostEnvironment) =>
        hostEnvironment.EnvironmentName.EndsWith(SellalixEnvironments.WhitelabelSuffix, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// The log file name suffix of an environment: none for production, whitelabeled or not, else one naming it.
    /// </summary>
    public static string GetFileSuffixForEnvironment(this string environmentName) =>
        environmentName.Equals(SellalixEnvironments.Production, StringComparison.OrdinalIgnoreCase) ||
        environmentName.Equals(SellalixEnvironments.ProductionWhitelabel, StringComparison.OrdinalIgnoreCase)
            ? string.Empty
            : $".{environmentName}";
}

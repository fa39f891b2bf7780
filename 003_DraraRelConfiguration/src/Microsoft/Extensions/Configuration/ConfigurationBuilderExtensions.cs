using DraraRel.Configuration.Internal.Constants;
using DraraRel.Configuration.Internal.ConfigurationSources;

namespace Microsoft.Extensions.Configuration;

public static class ConfigurationBuilderExtensions
{
    /// <summary>
    /// Adds the agent's configuration sources, later ones winning: appsettings.json shipped beside the program,
    /// appsettings.{environment}.json where present, the writable settings file under the content root (reloaded on
    /// change), the registry values under <paramref name="registryBaseKey"/> and the command line.
    /// </summary>
    public static IConfigurationBuilder AddDraraRelConfigurationFiles(this IConfigurationBuilder builder,
        string environmentName, string contentRoot, string registryBaseKey, string[]? args)
    {
        var programDirectory = AppContext.BaseDirectory;
        builder.AddJsonFile(Path.Combine(programDirectory, "appsettings.json"), optional: true, reloadOnChange: false);
        builder.AddJsonFile(Path.Combine(programDirectory, $"appsettings.{environmentName}.json"), optional: true,
            reloadOnChange: false);
        builder.AddJsonFile(
            Path.Combine(contentRoot, ContentRootConstants.SettingsSubdirectory,
                ContentRootConstants.WritableSettingsFileName), optional: true, reloadOnChange: true);
        builder.Add(new RegistryConfigurationSource(registryBaseKey));
        if (args != null)
        {
            builder.AddCommandLine(args);
        }

        return builder;
    }
}

using Windows.Win32;
using DraraRel.Configuration.Internal.ConfigurationProviders;
using Microsoft.Extensions.Configuration;
using Microsoft.Win32;

namespace DraraRel.Configuration.Internal.ConfigurationSources;

/// <summary>
/// Represents a registry source of configuration
/// </summary>
internal class RegistryConfigurationSource : IConfigurationSource
{
    private readonly string _baseRegistryKey;

    /// <summary>
    /// Constructs an instance representing a registry source of configuration
    /// </summary>
    /// <param name="baseRegistryKey">Registry key where to store user preferences</param>
    public RegistryConfigurationSource(string baseRegistryKey)
    {
        _baseRegistryKey = baseRegistryKey;
    }

    /// <summary>
    /// Builds the <see cref="RegistryConfigurationProvider"/> for this source.
    /// </summary>
    /// <param name="builder">The configuration builder.</param>
    /// <returns>A <see cref="RegistryConfigurationProvider"/></returns>
    public IConfigurationProvider Build(IConfigurationBuilder builder) => new RegistryConfigurationProvider(RegistryHive.LocalMachine, RegistryView.Default, _baseRegistryKey);
}

/*
 * Replaces the registration options' custom tags with a comma-separated "Tags" value from the
 * local machine registry, when that value exists. PostConfigure runs after configuration binding,
 * so a registry value overrides configured tags, while a missing key or value leaves them as
 * bound. Any exception while reading is logged and swallowed, so a registry failure does not stop
 * the options from being built.
 */
using System;
using DraraRel.Configuration.Internal.Extensions;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Win32;

// ReSharper disable once CheckNamespace
namespace DraraRel.Configuration.Internal.PostConfigureOptions
{
	internal class SellalixRegistrationOptionsPostConfigureOptions : IPostConfigureOptions<Options.SellalixRegistrationOptions>
	{
		private readonly ILogger<SellalixRegistrationOptionsPostConfigureOptions> _logger;
		private readonly IHostEnvironment _hostEnvironment;


		public SellalixRegistrationOptionsPostConfigureOptions(
			ILogger<SellalixRegistrationOptionsPostConfigureOptions> logger,
			IHostEnvironment hostEnvironment
		)
		{
			_logger = logger;
			_hostEnvironment = hostEnvironment;
		}


		public void PostConfigure(
			string name,
			Options.SellalixRegistrationOptions options
		)
		{
			try
			{
				using var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);

				// The agent key path depends on IsWhitelabeled(). The key is then opened read-only
				// under the default registry view.
				string registryAgentPath = _hostEnvironment.IsWhitelabeled()
					? "SOFTWARE\\DNSAgent\\Agent"
					: "SOFTWARE\\DraraRel\\Agent";

				using var key = hklm.OpenSubKey(registryAgentPath, false);
				if (key is null)
				{
					_logger.LogWarning("Unable to read values from the registry.");
					return;
				}

				if (key.TryReadCommaSeparatedStringValue("Tags", out var tags))
				{
					_logger.LogDebug("Found Custom Tags in Registry. Will replace existing configuration values.");
					// A value that is found but null becomes an empty array, so CustomTags is not
					// left null after an override.
					options.CustomTags = tags ?? Array.Empty<string>();
				}
			}
			catch (Exception ex)
			{
				_logger.LogError(
					ex,
					"An error occurred while reading values from the registry."
				);
			}
		}
	}
}

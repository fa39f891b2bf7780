/*
 * Turns off the policy-service pre-check on the transparent proxy options, with a warning, when no
 * policy service servers are configured. The policy service options are read through a monitor at
 * the moment these options are post-configured, so the check uses that section's current server
 * list.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

// ReSharper disable once CheckNamespace
namespace DraraRel.Configuration.Internal.PostConfigureOptions
{
	[SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
	internal class SellalixTransparentProxyOptionsPostConfigureOptions : IPostConfigureOptions<Options.SellalixTransparentProxyOptions>
	{
		private readonly ILogger<SellalixTransparentProxyOptionsPostConfigureOptions> _logger;
		private readonly IOptionsMonitor<Options.SellalixPolicyServiceOptions> _policyServiceOptionsMonitor;


		public SellalixTransparentProxyOptionsPostConfigureOptions(
			ILogger<SellalixTransparentProxyOptionsPostConfigureOptions> logger,
			IOptionsMonitor<Options.SellalixPolicyServiceOptions> policyServiceOptionsMonitor
		)
		{
			_logger = logger;
			_policyServiceOptionsMonitor = policyServiceOptionsMonitor;
		}


		public void PostConfigure(
			string name,
			Options.SellalixTransparentProxyOptions options
		)
		{
			// The flag only ever goes from true to false. A disabled flag, or an enabled flag with
			// at least one server, is left unchanged.
			if (
				options.UsePolicyServiceForPreCheck
				&& _policyServiceOptionsMonitor.CurrentValue.Servers.Count == 0
			)
			{
				_logger.LogWarning("UsePolicyServiceForPreCheck is enabled, but no servers are set. Disabling UsePolicyServiceForPreCheck.");
				options.UsePolicyServiceForPreCheck = false;
			}
		}
	}
}

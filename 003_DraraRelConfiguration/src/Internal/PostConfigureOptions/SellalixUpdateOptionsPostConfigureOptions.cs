/*
 * Gives the update options a random interval of whole hours when configuration leaves it at zero.
 * The interval is drawn once in the constructor, so every PostConfigure call on one instance
 * assigns the same value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

// ReSharper disable once CheckNamespace
namespace DraraRel.Configuration.Internal.PostConfigureOptions
{
	[SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
	internal class SellalixUpdateOptionsPostConfigureOptions : IPostConfigureOptions<Options.SellalixUpdateOptions>
	{
		private readonly ILogger _logger;
		private readonly TimeSpan _defaultTime;


		public SellalixUpdateOptionsPostConfigureOptions(ILogger<Options.SellalixUpdateOptions> logger)
		{
			_logger = logger;

			// Next excludes its upper bound, so hours ranges from 6 to 48. For example, a draw of
			// 30 gives 1.06:00:00.
			var hours = new Random().Next(6, 49);
			_defaultTime = TimeSpan.FromHours(hours);

			_logger.LogInformation("Random Auto Update Interval Time set to {AutoUpdateInterval} at startup.", _defaultTime);
		}

		public void PostConfigure(
			string name,
			Options.SellalixUpdateOptions options
		)
		{
			// Zero counts as unset. Any other value, negative included, is kept and only logged.
			if (options.UpdateInterval == TimeSpan.Zero)
			{
				_logger.LogTrace("Auto Update Interval was not set by configuration. Will assign the randomly selected time at startup of {AutoUpdateInterval}.", _defaultTime);
				options.UpdateInterval = _defaultTime;
			}
			else
			{
				_logger.LogTrace("Auto Update Interval was set by configuration to {AutoUpdateInterval}.", options.UpdateInterval);
			}
		}
	}
}

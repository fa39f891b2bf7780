/*
 * Provides static helpers for the tray menu. One maps the filtering service's operational state to
 * a status string from resources. The other merges categorized local domains or suffixes into one
 * list with duplicates removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraraRel.WindowsAgent.TrayIcon.Properties;
using DraraRel.Ipc;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    internal static class TrayMenuHelper
    {
        public static string GetAgentStatusText(FilteringServiceOperationalState state)
        {
            // Pre-checks-complete and split-horizon share the same pre-check text. Any state not
            // listed here falls through to the offline text.
            return state switch
            {
                FilteringServiceOperationalState.FilteringNotStarted
                    => Resources.StatusOnlineUnencryptedLoopback,

                FilteringServiceOperationalState.FilteringWithEncryptedLoopback
                    => Resources.StatusOnlineEncryptedLoopback,

                FilteringServiceOperationalState.FilteringWithTransparentPoint
                    => Resources.StatusOnlineTransparent,

                FilteringServiceOperationalState.FilteringPreChecksComplete
                    => Resources.StatusOnlinePreCheck,

                FilteringServiceOperationalState.FilteringUsingSplitHorizon
                    => Resources.StatusOnlinePreCheck,

                _ => Resources.StatusOffline,
            };
        }

        public static IReadOnlyCollection<string> FlattenDomains(
            IReadOnlyDictionary<string, IReadOnlyCollection<string>> categorizedLocalDomainsOrSuffixes)
        {
            if (categorizedLocalDomainsOrSuffixes == null)
            {
                throw new ArgumentNullException(nameof(categorizedLocalDomainsOrSuffixes));
            }

            // The result follows dictionary order, then each collection's order, and keeps the
            // first spelling of any case-insensitive duplicate. For example, {a:[Foo.local],
            // b:[foo.LOCAL, bar]} gives [Foo.local, bar]. An empty dictionary yields an empty
            // list.
            return categorizedLocalDomainsOrSuffixes
                .SelectMany(entry => entry.Value)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList()
                .AsReadOnly();
        }
    }
}

/*
 * Splits a comma-separated registry string value into its parts, reporting success through the
 * return value.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace DraraRel.Configuration.Internal.Extensions;

internal static class RegistryKeyExtensions
{
    public static bool TryReadCommaSeparatedStringValue(this RegistryKey registryKey, string valueName, out IReadOnlyCollection<string>? result)
    {
        // A missing value, a non-string value such as a DWORD, or a blank string all give false
        // with a null result.
        if (registryKey.GetValue(valueName, null) is not string value ||
            string.IsNullOrWhiteSpace(value))
        {
            result = null;
            return false;
        }

        // Empty entries are dropped but nothing is trimmed: "a,,b " yields "a" and "b ".
        result = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        return true;
    }
}

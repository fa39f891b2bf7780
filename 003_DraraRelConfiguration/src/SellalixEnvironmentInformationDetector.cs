using DraraRel.Configuration.Constants;

namespace DraraRel.Configuration;

public static class SellalixEnvironmentInformationDetector
{
    /// <summary>
    /// Detects various environment-level settings which are used during hosted application startup.
    /// This happens before any configuration files are read due to the nature of how the application works,
    /// so we need a means to detect it very early on.
    /// </summary>
    /// <returns>
    /// EnvironmentName represents the hosted application's environment
    /// EnvironmentPath represents the absolute path to the root of the installation/content/environmental files.
    /// </returns>
    public static (string EnvironmentName, string EnvironmentPath, string RegistryBaseKey)
        GetHostEnvironmentInformation()
    {
        // Always uses a deterministic well-known CommonApplicationData location because this is the
        // attended install location (i.e. GUI-based install that installs in the same path for all users)
        // and there's always the machine-wide one scenario.
        //
        // Per https://learn.microsoft.com/en-us/previous-versions/dd183528(v=msdn.10):
        // Do not include user-specific information in file names or names of files stored in file directories.
        // For user-specific data, use the SHGetFolderPath function to find the appropriate directory then
        // store information underneath the user's profile.
        var commonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData,
            Environment.SpecialFolderOption.Create);
        var prodEnvironmentPath = Path.Combine(commonAppDataPath, "DNS Agent");
        var prodWhitelabelEnvironmentPath = Path.Combine(commonAppDataPath, "DraraRel, Inc");


        // Null check here is to support dev + testing scenarios.
        // Environment variable is always assumed to be APPLICATION scoped for development only
        // because it appears that Visual Studio will fight with Environment Variables if
        // the settings are set at shared scopes like User, Machine, Process.
        //
        // APPLICATION scope here means load in the order: Process first, then Machine (NOT User).
        //
        // This means that if there's a Machine variable it could throw-off applications running in Visual Studio.
        // Instead, we use Machine first and if none found, go with Process. Debug configurations that launch
        // can choose to control which level orders there.
        var environmentValue = Environment.GetEnvironmentVariable("SELLALIX__ENVIRONMENT",
                                   EnvironmentVariableTarget.Machine) ??
                               Environment.GetEnvironmentVariable("SELLALIX__ENVIRONMENT",
                                   EnvironmentVariableTarget.Process);

        var isWhitelabel = false;
        string environmentName;
        if (!string.IsNullOrWhiteSpace(environmentValue))
        {
            // The suffix "-whitelabel" is considered a denotation meaning isWhiteLabel.
            // This is done because we can't hard-code environment names completely (they can change).
            // This lets us sort of "escape" out of the whitelabel suffix to allow other environment
            // names while preserving whitelabel.
            // Casing doesn't matter.
            isWhitelabel = environmentValue.EndsWith(SellalixEnvironments.WhitelabelSuffix,
                StringComparison.OrdinalIgnoreCase);
            environmentName = environmentValue;
        }
        else
        {
            // Each environment uses a whole other set of the file system that is separated from DSF.
            // This is by-design so that it's a lot harder to inadvertently interfere with existing settings
            // or DSF installations that also run in the same environment.
            //
            // If neither exist, default to prod-whitelabel because that's the more-complex scenario.
            isWhitelabel = Directory.Exists(prodEnvironmentPath)
                           || !Directory.Exists(prodWhitelabelEnvironmentPath);
            environmentName = isWhitelabel ? SellalixEnvironments.ProductionWhitelabel : SellalixEnvironments.Production;
        }

        var absoluteContentRoot = isWhitelabel ? prodEnvironmentPath : prodWhitelabelEnvironmentPath;

        Directory.CreateDirectory(absoluteContentRoot);
        // Genericized directories to allow for future expansion without coupling to specific product names.
        Directory.CreateDirectory(Path.Combine(absoluteContentRoot, "Logs"));
        Directory.CreateDirectory(Path.Combine(absoluteContentRoot, "Settings"));

        // Because we don't have knwon environments other than the hard-coded environments and whitelabel
        // variations thereof, we need to hardcode the Registry path.
        //
        // Long-term, we might want to consider in-migrating all of the registry-based configuration
        // into an actual appsettings-compatible format both because there have been some crazy
        // bugs related to it (one of which was around reading settings not compatible with string[]),
        // as well as reduce AV scans/slowdowns which may arise out of having to log it a lot or
        // otherwise read from it constantly (which is a similar concern for logs and our applications
        // too)
        const string prodRegistryBaseKey = @"SOFTWARE\DNSAgent\Agent";
        const string prodWhitelabelBaseKey = @"SOFTWARE\DraraRel\Agent";
        var registryBaseKey = isWhitelabel ? prodRegistryBaseKey : prodWhitelabelBaseKey;

        return (environmentName, absoluteContentRoot, registryBaseKey);
    }
}

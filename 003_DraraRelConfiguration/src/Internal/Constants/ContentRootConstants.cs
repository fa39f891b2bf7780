/*
 * Names of the base directories for whitelabeled and branded installs, their log and settings
 * subdirectories, and the writable settings file.
 */
namespace DraraRel.Configuration.Internal.Constants;

internal static class ContentRootConstants
{
    public const string WhitelabeledBaseDirectory = "DNS Agent";
    public const string BrandedBaseDirectory = "DraraRel, Inc";
    public const string LogSubdirectory = "Logs";
    public const string SettingsSubdirectory = "Settings";
    public const string WritableSettingsFileName = "appsettings.json";
}

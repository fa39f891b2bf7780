using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixSynchronizationOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "Synchronization";

    /*  ********************************************************
     * These items are normally IN IOption structure named "Synchronization" also
     * Because synchroniztion is a safe * shared handle of
     * services it provides some update logic to all of them.
     *************************************************************/
    public TimeSpan ConfigurationSyncInterval { get; set; }

    public TimeSpan UserSyncInterval { get; set; }

    public TimeSpan DeviceFeatureSubModelForceSyncInterval { get; set; }
}

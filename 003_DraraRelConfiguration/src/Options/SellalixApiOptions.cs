using DraraRel.Configuration.Interfaces;
using System;

namespace DraraRel.Configuration.Options;

/// <summary>
/// Main control for DNS Agent proxy service-related settings.
/// </summary>
public class SellalixApiOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "Api";

    public TimeSpan DelayBetweenRequests { get; set; }
    public string BaseUrl { get; set; }
}

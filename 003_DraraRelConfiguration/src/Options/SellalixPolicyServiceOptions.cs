using DraraRel.Configuration.Interfaces;

namespace DraraRel.Configuration.Options;

public class SellalixPolicyServiceOptions : ISellalixCommonOption
{
    /// <summary>
    /// JSON/Registry/override mechanism top-level key for the setting/option (in IOptions).
    /// </summary>
    public static string ConfigurationKey => "PolicyService";

    /// <summary>
    ///     Set the URI for each individual policy service provider (this is now an array of endpoints)
    ///
    ///     This is a LIVE SETTING
    /// </summary>
    public IReadOnlyCollection<Uri> Servers { get; set; } = [];

    public bool AllowHttp3Communication { get; set; }

    public TimeSpan HostnameDnsRefreshInterval { get; set; }

    /// <summary>
    ///     This instructs the client to use <see cref="IBlockListService" /> state key "lbrr" as an indicator
    ///     for if it should load balance across multiple servers or whether it should use fail over server logic.
    ///
    ///     Load balancing mode uses round robin server and fail over server logic.
    ///
    ///     This is a LIVE SETTING — effective only when <see cref="AllowHttp3Communication"/> is false.
    ///     HTTP/3 is always single-server and single-leg regardless of this flag.
    /// </summary>
    public bool UseRoundRobinLoadBalancing { get; set; }
}

using Microsoft.Extensions.Hosting;

namespace DraraRel.Configuration.Constants;

/// <summary>
/// Collection of string constants intended to be used in Dotnet.Environment.* configuration variable.
/// </summary>
public static class SellalixEnvironments
{
    /// <summary>
    /// If a build or an agent is whitelabeled, then there are nuances in the agent that need to be taken into account.
    /// Any environment, not just "Development" should preceed "-Whitelabel" to indicate the whitelabel. See the available
    /// other fields.
    /// </summary>
    public static readonly string WhitelabelSuffix = "-Whitelabel";
    public static readonly string DevelopmentWhitelabel = $"{Environments.Development}{WhitelabelSuffix}";
    public static readonly string StagingWhitelabel = $"{Environments.Staging}{WhitelabelSuffix}";
    public static readonly string ProductionWhitelabel = $"{Environments.Production}{WhitelabelSuffix}";

    /// <summary>
    /// A Development build of the DNS Agent
    /// </summary>
    public static readonly string Development = Environments.Development;
    
    /// <summary>
    /// A Staging build of the DNS Agent
    /// </summary>
    public static readonly string Staging = Environments.Staging;
    
    /// <summary>
    /// A Production build of the DNS Agent
    /// </summary>
    public static readonly string Production = Environments.Production;
}

using System.Collections.Generic;

namespace DraraRel.Ipc;

public class LocalDomainInformation
{
    /// <summary>
    /// The local domains and suffixes the filtering service resolves locally, by category.
    /// </summary>
    public IReadOnlyDictionary<string, IReadOnlyCollection<string>> CategorizedLocalDomainsOrSuffixes { get; set; } =
        new Dictionary<string, IReadOnlyCollection<string>>();
}

using System;

namespace DraraRel.Ipc;

public interface IServiceManagerStatus
{
    /// <summary>
    /// When the agent last synchronised with the cloud service, if it has.
    /// </summary>
    DateTime? LastStatusUpdate { get; }
}

/*
 * Enumerates proxy modes; default(ProxyMethod) is Loopback, since None is -1.
 */
namespace DraraRel.Configuration.Enums;

public enum ProxyMethod
{
    None = -1,
    Loopback = 0,
    Transparent = 1,
}

/*
 * Lets implementers mark an instance as the default one through a settable flag.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IDefault
{
    bool IsDefault { get; set; }
}

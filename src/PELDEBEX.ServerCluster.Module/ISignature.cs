/*
 * Marks a type as holding a signature stored as a ServerFile.
 */
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISignature
    {
        ServerFile SignatureServerFile { get; set; }
    }
}

/*
 * Declares a single Process call that takes no input and returns nothing, so any work depends
 * wholly on the implementation.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
     public interface IAudioVisualService
     {
        
        void Process();
     }
}

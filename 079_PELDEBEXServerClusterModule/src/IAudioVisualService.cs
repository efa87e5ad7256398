using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object.Property;
using PELDEBEX.ServerCluster.Core.Property;
using PELDEBEX.ServerCluster.Service;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Condition;
using PELDEBEX.ServerCluster.Dynamic;

namespace PELDEBEX.ServerCluster.Module
{
     /// <summary>
     /// Only a parameterless trigger is shown, so whatever it processes must come from elsewhere,
     /// not from arguments.
     /// </summary>
     public interface IAudioVisualService
     {
        
        void Process();
     }
}

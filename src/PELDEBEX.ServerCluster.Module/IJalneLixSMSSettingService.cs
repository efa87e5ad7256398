/*
 * Single-settings contract with no key: get, save-or-update returning a JalneLixSMSSetting, and a
 * parameterless delete.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSSettingService
    {
        Task<JalneLixSMSSetting> Get();

        Task<JalneLixSMSSetting> SaveOrUpdate(JalneLixSMSSetting jalneLixSMSSetting);

        System.Threading.Tasks.Task Delete();
    }
}

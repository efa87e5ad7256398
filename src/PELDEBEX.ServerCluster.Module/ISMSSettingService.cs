/*
 * Asynchronous get, save-or-update and delete for an SMSSetting; none of the three takes a key.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISMSSettingService
    {
        Task<SMSSetting> Get();
        Task<SMSSetting> SaveOrUpdate(SMSSetting smsSetting);
        System.Threading.Tasks.Task Delete();
    }
}

using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Object DAO.
    /// </summary>
    public class PhoneStageHistoryDao : ObjectHistoryDao<PhoneStageHistory>, IPhoneStageHistoryDao


    {
    }
}

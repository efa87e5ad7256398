using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Entity DAO.
    /// </summary>
    public class PhoneDao : EntityDao<Phone>, IPhoneDao


    {
    }
}

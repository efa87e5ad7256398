/*
 * Data access for EmailAccountTemplate objects; all behaviour is inherited from ObjectDao.
 */
using System.Linq.Expressions;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class EmailAccountTemplateDao : ObjectDao<EmailAccountTemplate>, IEmailAccountTemplateDao
    {
    }
}

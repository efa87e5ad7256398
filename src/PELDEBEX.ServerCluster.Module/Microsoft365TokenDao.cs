/*
 * Data access for Microsoft365Token rows, which AccountService saves keyed by account id.
 */
using System.Linq.Expressions;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class Microsoft365TokenDao : ObjectDao<Microsoft365Token>, IMicrosoft365TokenDao
    {
    }
}

/*
 * Data access for GoogleToken rows, which AccountService saves keyed by account id.
 */
using System.Linq.Expressions;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class GoogleTokenDao : ObjectDao<GoogleToken>, IGoogleTokenDao
    {
    }
}

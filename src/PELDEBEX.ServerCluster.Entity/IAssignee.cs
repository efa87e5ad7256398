/*
 * Lets an assignable object carry a settable user view.
 */
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IAssignee
    {
        UserView User { get; set; }
    }
}

/*
 * Exposes a getter-only list of assignees, where each assignee type must implement IAssignee.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IAssignees<TAssignee> where TAssignee : IAssignee
    {
        IList<TAssignee> Assignees { get; }
    }
}

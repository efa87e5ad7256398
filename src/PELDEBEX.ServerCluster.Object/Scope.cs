/*
 * Scope values numbered from 0; All is first, so an unset value reads as All.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum Scope
{
    All,
    Owned,
    Shared,
    Detail,
    Data,
    Default,
    Current,
    Undefined,
    Self,
    Exclusive,
    Dept,
    Company,
    Mine,
    CurrentUser
}

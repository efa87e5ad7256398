/*
 * Derives from CtrlBindable with RosterViewModel and Roster as type arguments and adds no members.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class CtrlRosterMemberBase : CtrlBindable<RosterViewModel, Roster>
    { }
}

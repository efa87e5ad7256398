/*
 * CompanyIndex is an Index subclass that declares no members of its own.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class CompanyIndex : Index
    {

    }
}

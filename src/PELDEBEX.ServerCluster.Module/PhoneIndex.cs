/*
 * Declares PhoneIndex as an Index subclass that adds no members.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneIndex : Index
    {
    }
}

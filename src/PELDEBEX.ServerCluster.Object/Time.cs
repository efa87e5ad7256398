/*
 * An empty class with no members or behaviour of its own.
 */
using System;

namespace PELDEBEX.ServerCluster.Object
{
    public class Time
    {
    }
}

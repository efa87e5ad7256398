/*
 * Lists the three kinds of change, Add, Remove and Update, used for audio-visual items.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public enum AudioVisualAction
    {
        Add,
        Remove,
        Update
    }
}

using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// An index history of the module.
    /// </summary>
    public class NoteIndexHistory : Index
    {
    }
}

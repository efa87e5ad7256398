using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// An index of the module.
    /// </summary>
    public class NoteIndex: Index
    {        
    }
}

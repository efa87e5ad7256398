namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// The extension fields of an entity, whatever its type.
    /// </summary>
    public interface IEntityExtension
    {
    }
}

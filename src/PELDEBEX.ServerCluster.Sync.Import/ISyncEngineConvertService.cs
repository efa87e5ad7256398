/*
 * Two-way converter between JalneLix and external entity types, initialized per account, with both
 * entity types constrained to reference types.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface ISyncEngineConvertService<TJalneLixEntity, TExternalEntity>
        where TJalneLixEntity : class
        where TExternalEntity : class
    {
        Task Init(AccountBase account);

        /// <summary>
        /// The existing target entity is optional and defaults to null; that default is why both
        /// type parameters carry the class constraint.
        /// </summary>
        Task<TJalneLixEntity> ConvertExternalToJalneLix(TExternalEntity externalEntity, TJalneLixEntity jalneLixEntity = null);

        Task<TExternalEntity> ConvertJalneLixToExternal(TJalneLixEntity jalneLixEntity, TExternalEntity externalEntity = null);
    }
}

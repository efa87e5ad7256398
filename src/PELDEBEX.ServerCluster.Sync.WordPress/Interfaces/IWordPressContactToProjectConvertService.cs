/*
 * Declares conversion between EntityRelation and WordPressContactToProject in two forms, one pair
 * without and one pair with a SyncConfig argument.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactToProjectConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactToProjectConvertService : ISyncEntityConvertService<long, EntityRelation, WordPressContactToProject>
    {
        /// <summary>
        /// Maps an EntityRelation to a WordPressContactToProject; the optional target is default
        /// unless given.
        /// </summary>
        WordPressContactToProject ConvertContactToProjectToWordPressContactToProject(EntityRelation entityRelation, WordPressContactToProject wordPressContactToProject = default);
        /// <summary>
        /// Inverse of the method above, with the same optional-target shape.
        /// </summary>
        EntityRelation ConvertWordPressToJalneLix(WordPressContactToProject wordPressContactToProject, EntityRelation entityRelation = default);
        /// <summary>
        /// Same direction as ConvertWordPressToJalneLix, but takes a SyncConfig as its first
        /// argument.
        /// </summary>
        EntityRelation ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressContactToProject externalEntity, EntityRelation jalneLixEntity = default);
        /// <summary>
        /// Counterpart of the method above, from EntityRelation to WordPressContactToProject, also
        /// taking the SyncConfig first.
        /// </summary>
        WordPressContactToProject ConvertJalneLixToExternal(SyncConfig syncConfig, EntityRelation jalneLixEntity, WordPressContactToProject externalEntity = default);
    }
}

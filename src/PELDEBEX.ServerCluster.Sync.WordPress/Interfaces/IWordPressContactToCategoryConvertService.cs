/*
 * Declares conversion between EntityRelation and WordPressContactToCategory, on top of the generic
 * convert contract typed on long, EntityRelation and WordPressContactToCategory.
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
    /// Contract of WordPressContactToCategoryConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactToCategoryConvertService : ISyncEntityConvertService<long, EntityRelation, WordPressContactToCategory>
    {
        /// <summary>
        /// Maps an EntityRelation to a WordPressContactToCategory; an existing target may be passed
        /// and defaults to null.
        /// </summary>
        WordPressContactToCategory ConvertContactToCategoryToWordPressContactToCategory(EntityRelation entityRelation, WordPressContactToCategory wordPressContactToCategory = null);
        /// <summary>
        /// Inverse mapping; the optional EntityRelation also defaults to null.
        /// </summary>
        EntityRelation ConvertWordPressToJalneLix(WordPressContactToCategory wordPressContactToCategory, EntityRelation entityRelation = null);
    }
}

/*
 * Declares conversion between EntityRelation and WordPressContactToCompany, extending the generic
 * convert contract typed on long, EntityRelation and WordPressContactToCompany.
 */
using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactToCompanyConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactToCompanyConvertService : ISyncEntityConvertService<long, EntityRelation, WordPressContactToCompany>
    {
        /// <summary>
        /// Maps an EntityRelation to a WordPressContactToCompany; an optional existing target
        /// defaults to null.
        /// </summary>
        WordPressContactToCompany ConvertContactToCompanyToWordPressContactToCompany(EntityRelation entityRelation, WordPressContactToCompany wordPressContactToCompany = null);
        /// <summary>
        /// Inverse mapping, with an optional EntityRelation that defaults to null.
        /// </summary>
        EntityRelation ConvertWordPressToJalneLix(WordPressContactToCompany wordPressContactToCompany, EntityRelation entityRelation = null);
    }
}

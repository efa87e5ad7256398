/*
 * Declares the contract for converting between the core EntityRelation and
 * WordPressProjectToCategory, keyed by long, and adds a direct WordPress-to-EntityRelation
 * conversion.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Database.Access;
using Spring.Transaction.Interceptor;
using RestSharp;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectToCategoryConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncProjectToCategoryConvertService : ISyncEntityConvertService<long, EntityRelation, WordPressProjectToCategory>
    {
        /// <summary>
        /// The EntityRelation argument is optional and defaults to null, so a caller may pass only
        /// the WordPress record and use the returned EntityRelation.
        /// </summary>
        EntityRelation ConvertWordPressToJalneLix(WordPressProjectToCategory wordPressProjectToCategory, EntityRelation entityRelation = null);
    }
}

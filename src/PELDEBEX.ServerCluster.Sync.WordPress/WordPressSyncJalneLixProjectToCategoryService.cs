/*
 * Adapts the entity relation service to the JalneLix side of project-to-category sync: Get, Save
 * and Delete pass straight through to that service by relation id. Initialize needs no setup, and
 * GetDistinction returns an empty list, so no duplicate text is produced for a relation.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

using Spring.Context.Attributes;
using Spring.Stereotype;

public class WordPressSyncJalneLixProjectToCategoryService :
		IWordPressSyncJalneLixProjectToCategoryService
{
    private readonly IEntityRelationService _entityRelationService;


    public WordPressSyncJalneLixProjectToCategoryService(IEntityRelationService entityRelationService)
    {
        _entityRelationService = entityRelationService;
    }

    public void Initialize(SyncConfig syncConfig)
    {
    }

    public EntityRelation Get(Guid id)
    {
        return _entityRelationService.Get(id);
    }

    /// <summary>
    /// Save maps to Insert and returns whatever Insert returns.
    /// </summary>
    public EntityRelation Save(EntityRelation jalneLixEntity)
    {
        return _entityRelationService.Insert(jalneLixEntity);
    }

    public EntityRelation Update(EntityRelation jalneLixEntity)
    {
        return jalneLixEntity;
    }

    public void Delete(Guid id)
    {
        _entityRelationService.Delete(id);
    }

    public IList<string> GetDistinction(EntityRelation entity)
    {
        return new List<string>();
    }
}

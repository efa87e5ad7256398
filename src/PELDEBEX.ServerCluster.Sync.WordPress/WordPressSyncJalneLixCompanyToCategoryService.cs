/*
 * Backs the JalneLix side of company-to-category sync with IEntityRelationService. Get, Save and
 * Delete pass straight through by relation Guid, while Initialize, Update and GetDistinction do no
 * work of their own.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

/// <summary>
/// JalneLix-side store for company-to-category relations during sync.
/// </summary>
public class WordPressSyncJalneLixCompanyToCategoryService : IWordPressSyncJalneLixCompanyToCategoryService
{
    private readonly IEntityRelationService _entityRelationService;

    public WordPressSyncJalneLixCompanyToCategoryService(IEntityRelationService entityRelationService)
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
    /// Save always inserts a new relation rather than updating an existing one.
    /// </summary>
    public EntityRelation Save(EntityRelation entity)
    {
        return _entityRelationService.Insert(entity);
    }

    /// <summary>
    /// Returns the entity unchanged and calls no service, so an update stores nothing.
    /// </summary>
    public EntityRelation Update(EntityRelation entity)
    {
        return entity;
    }

    public void Delete(Guid id)
    {
        _entityRelationService.Delete(id);
    }

    /// <summary>
    /// Always returns an empty list, so this side adds no distinction text.
    /// </summary>
    public IList<string> GetDistinction(EntityRelation entity)
    {
        return new List<string>();
    }
}

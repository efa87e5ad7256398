/*
 * Declares contracts for relations: stores for entity, item and property relations, a service that
 * saves, moves and deletes batches of item ids under an entity, saved and deleted notifications,
 * and sharing. GetAllRelatedIds returns a map from item type to a set of ids, the same type
 * ISharingMonitorService.Share accepts, so one result can be passed straight to the other.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation {
    public interface IEntityRelationService : IObjectService {
        EntityRelation Save(EntityRelation entityRelation);
        EntityRelation Load(Guid id);
        EntityRelation Get(Guid id);
        EntityRelation Update(EntityRelation entityRelation);
        void Delete(EntityRelation entityRelation);
        void Delete(Guid id);
        /// <summary>
        /// Two overloads: paging, sorting and filtering yield a ListResponse, while a predicate
        /// expression yields a plain list.
        /// </summary>
        ListResponse<EntityRelation> LoadAll(PageSortFilter pageSortFilter);
        IList<EntityRelation> LoadAll(Expression<Func<EntityRelation, bool>> searchExpression);
        EntityRelation Insert(EntityRelation entityRelation);
        /// <summary>
        /// Unlike the overload above, this one takes a Database.Access and returns only the Guid,
        /// not the relation.
        /// </summary>
        Guid Insert(Database.Access access, EntityRelation entityRelation);
        bool Exists(EntityType leftType, Guid leftId, EntityType rightType, Guid rightId, EntityRelationType type);
        /// <summary>
        /// Takes the same keys as Exists except rightId, so it returns ids across all right-side
        /// ids for that type.
        /// </summary>
        IList<Guid> ListAllIds(EntityType leftType, Guid leftId, EntityType rightType, EntityRelationType type);
    }
    public interface IItemRelationService : IObjectService {
        ItemRelation Save(ItemRelation itemRelation);
        ItemRelation Load(Guid id);
        ItemRelation Get(Guid id);
        ItemRelation Update(ItemRelation itemRelation);
        void Delete(ItemRelation itemRelation);
        void Delete(Guid id);
        ListResponse<ItemRelation> LoadAll(PageSortFilter pageSortFilter);
    }
    public interface IPropertyRelationService : IObjectService {
        PropertyRelation Save(PropertyRelation propertyRelation);
        PropertyRelation Load(Guid id);
        PropertyRelation Get(Guid id);
        PropertyRelation Update(PropertyRelation propertyRelation);
        void Delete(PropertyRelation propertyRelation);
        void Delete(Guid id);
        ListResponse<PropertyRelation> LoadAll(PageSortFilter pageSortFilter);
    }
    public interface IRelationMessageService {
        /// <summary>
        /// Both callbacks take the same entity, item type and id list as IRelationService.Save and
        /// Delete.
        /// </summary>
        void OnDeleted(Object.Entity entity, ItemType itemType, IList<Guid> itemIds);
        void OnSaved(Object.Entity entity, ItemType itemType, IList<Guid> itemIds);
    }
    public enum RelationMessageType {
        Saved, Deleted
    }
    public interface IRelationService : IService {
        void Save(PELDEBEX.ServerCluster.Object.Entity entity, ItemType itemType, IList<Guid> itemIds);
        /// <summary>
        /// Takes both a source and a destination entity for one item type and id list.
        /// </summary>
        void Move(PELDEBEX.ServerCluster.Object.Entity srcEntity, PELDEBEX.ServerCluster.Object.Entity destEntity, ItemType itemType, IList<Guid> itemIds);
        void Delete(PELDEBEX.ServerCluster.Object.Entity entity, ItemType itemType, IList<Guid> itemIds);
        /// <summary>
        /// Ids are grouped in a HashSet per item type, so an id reached through several entities
        /// appears once.
        /// </summary>
        IDictionary<ItemType, HashSet<Guid>> GetAllRelatedIds(IList<PELDEBEX.ServerCluster.Object.Entity> entities);
    }
    public interface ISharedEntityService : IObjectService {
        IList<Guid> LoadAllUserIds(Object.Entity entity);
    }
    public interface ISharingEntityService {
        void Add(Guid id);
        void Add(HashSet<Guid> ids);
        /// <summary>
        /// Delete takes the same HashSet type, so a loaded set can be passed back as it is.
        /// </summary>
        HashSet<SharingEntity> LoadAll();
        void Delete(HashSet<SharingEntity> sharingEntities);
    }
    public interface ISharingMonitor {
        ItemType ItemType { get; }
        void Start();
        void Stop();
        void Share(HashSet<Guid> ids);
    }
    public interface ISharingMonitorService {
        void Share(IDictionary<ItemType, HashSet<Guid>> allRelatedIds);
    }
}

/*
 * Declares the data-access and history-service interfaces for entity, item and property relations,
 * shared entities and e-mail, phone and post addresses; each one only narrows a generic base
 * interface to one row type.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Relation
{
    public interface IEmailAddressDao : IObjectDao<EmailAddress>
    {
    }

    /// <summary>
    /// ProjectToCategorySyncHeaderService queries this DAO for Link relations from a category on
    /// the left to a project on the right, reading LeftId as the category and RightId as the
    /// project.
    /// </summary>
    public interface IEntityRelationDao : IObjectDao<EntityRelation>
    {
    }

    public interface IEntityRelationHistoryDao : IObjectHistoryDao<EntityRelationHistory>
    {
    }

    public interface IEntityRelationHistoryService : IObjectHistoryService<EntityRelationHistory>
    {
    }

    public interface IItemRelationHistoryDao : IObjectHistoryDao<ItemRelationHistory>
    {
    }

    public interface IItemRelationHistoryService : IObjectHistoryService<ItemRelationHistory>
    {
    }

    public interface IPhoneNumberDao : IObjectDao<PhoneNumber>
    {
    }

    public interface IPostAddressDao : IObjectDao<PostAddress>
    {
    }

    public interface IPropertyRelationDao : IObjectDao<PropertyRelation>
    {
    }

    public interface IPropertyRelationHistoryDao : IObjectHistoryDao<PropertyRelationHistory>
    {
    }

    public interface IPropertyRelationHistoryService : IObjectHistoryService<PropertyRelationHistory>
    {
    }

    public interface ISharedEntityDao : IObjectDao<SharedEntity>
    {
    }
}

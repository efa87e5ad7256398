using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// Links and unlinks items and entities through the link DAOs given to the constructor: the
    /// link of a task to a contact is a TaskToContact row with its TaskId and ContactId, whichever
    /// of the two is the entity.
    /// </summary>
    public partial class RelationService
    {
        [Transaction(IsolationLevel.RepeatableRead)]
        public void Save(Object.Entity entity, ItemType itemType, IList<Guid> itemIds)
        {
            var link = FindLink(entity.EntityType, itemType);
            foreach (var itemId in itemIds.Distinct())
            {
                // An item already linked to the entity keeps its one row.
                if (link.Find(entity.Id, itemId).Any())
                {
                    continue;
                }
                link.Add(entity.Id, itemId);
            }
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public void Delete(Object.Entity entity, ItemType itemType, IList<Guid> itemIds)
        {
            var link = FindLink(entity.EntityType, itemType);
            foreach (var itemId in itemIds.Distinct())
            {
                foreach (var row in link.Find(entity.Id, itemId))
                {
                    link.Delete(row);
                }
            }
        }

        /// <summary>The link of each entity and item type, found once.</summary>
        private readonly ConcurrentDictionary<(EntityType, ItemType), Link> m_links = new ConcurrentDictionary<(EntityType, ItemType), Link>();

        private Link FindLink(EntityType entityType, ItemType itemType)
        {
            if (m_links.TryGetValue((entityType, itemType), out var found))
            {
                return found;
            }
            var entityName = LinkName(DeclaredName(entityType));
            var itemName = LinkName(DeclaredName(itemType));
            foreach (var field in GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                var daoType = field.FieldType.GetInterfaces().Concat(new[] { field.FieldType })
                    .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IObjectDao<>));
                var linkType = daoType?.GetGenericArguments()[0];
                if (linkType != null && (linkType.Name == itemName + "To" + entityName || linkType.Name == entityName + "To" + itemName))
                {
                    return m_links[(entityType, itemType)] = new Link(field.GetValue(this), linkType, entityName + "Id", itemName + "Id");
                }
            }
            throw new NotSupportedException($"No link between {entityName} and {itemName}.");
        }

        /// <summary>
        /// The first declared name of the value: Mono's ToString may answer a later alias (PARTNER for Contact, USER
        /// for User), which no link type is named after.
        /// </summary>
        private static string DeclaredName(Enum value)
        {
            return value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).First(field => Equals(field.GetValue(null), value)).Name;
        }

        /// <summary>
        /// Estimates and purchase orders are invoices, and their links are the invoice links.
        /// </summary>
        private static string LinkName(string name)
        {
            return name == nameof(ItemType.Estimate) || name == nameof(ItemType.PurchaseOrder) ? nameof(ItemType.Invoice) : name;
        }

        /// <summary>A link type, its DAO and the members that the links call, looked up once.</summary>
        private sealed class Link
        {
            private readonly object _dao;
            private readonly Type _type;
            private readonly PropertyInfo _entityKey;
            private readonly PropertyInfo _itemKey;
            private readonly MethodInfo _getQuery;
            private readonly MethodInfo _save;
            private readonly MethodInfo _delete;

            public Link(object dao, Type type, string entityKey, string itemKey)
            {
                _dao = dao;
                _type = type;
                _entityKey = type.GetProperty(entityKey);
                _itemKey = type.GetProperty(itemKey);
                _getQuery = dao.GetType().GetMethods().First(m => m.Name == "GetQuery" && !m.IsGenericMethod && m.GetParameters().Length == 0);
                _save = dao.GetType().GetMethod("Save", new[] { type });
                _delete = dao.GetType().GetMethod("Delete", new[] { type });
            }

            public IList<object> Find(Guid entityId, Guid itemId)
            {
                var query = (IQueryable)_getQuery.Invoke(_dao, null);
                return query.Where($"{_entityKey.Name} == @0 && {_itemKey.Name} == @1", entityId, itemId).ToDynamicList();
            }

            public void Add(Guid entityId, Guid itemId)
            {
                var row = Activator.CreateInstance(_type);
                _entityKey.SetValue(row, entityId);
                _itemKey.SetValue(row, itemId);
                _save.Invoke(_dao, new[] { row });
            }

            public void Delete(object row)
            {
                _delete.Invoke(_dao, new[] { row });
            }
        }
    }
}

using System;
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
            var link = FindLink(entity.EntityType.ToString(), itemType.ToString());
            foreach (var itemId in itemIds.Distinct())
            {
                // An item already linked to the entity keeps its one row.
                if (link.Find(entity.Id, itemId).Any())
                {
                    continue;
                }
                var row = Activator.CreateInstance(link.Type);
                link.Type.GetProperty(link.EntityKey).SetValue(row, entity.Id);
                link.Type.GetProperty(link.ItemKey).SetValue(row, itemId);
                link.Call("Save", row);
            }
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public void Delete(Object.Entity entity, ItemType itemType, IList<Guid> itemIds)
        {
            var link = FindLink(entity.EntityType.ToString(), itemType.ToString());
            foreach (var itemId in itemIds.Distinct())
            {
                foreach (var row in link.Find(entity.Id, itemId))
                {
                    link.Call("Delete", row);
                }
            }
        }

        private Link FindLink(string entityName, string itemName)
        {
            entityName = LinkName(entityName);
            itemName = LinkName(itemName);
            foreach (var field in GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                var daoType = field.FieldType.GetInterfaces().Concat(new[] { field.FieldType })
                    .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IObjectDao<>));
                var linkType = daoType?.GetGenericArguments()[0];
                if (linkType != null && (linkType.Name == itemName + "To" + entityName || linkType.Name == entityName + "To" + itemName))
                {
                    return new Link(field.GetValue(this), linkType, entityName + "Id", itemName + "Id");
                }
            }
            throw new NotSupportedException($"No link between {entityName} and {itemName}.");
        }

        /// <summary>
        /// Estimates and purchase orders are invoices, and their links are the invoice links.
        /// </summary>
        private static string LinkName(string name)
        {
            return name == nameof(ItemType.Estimate) || name == nameof(ItemType.PurchaseOrder) ? nameof(ItemType.Invoice) : name;
        }

        private sealed class Link
        {
            private readonly object _dao;

            public Link(object dao, Type type, string entityKey, string itemKey)
            {
                _dao = dao;
                Type = type;
                EntityKey = entityKey;
                ItemKey = itemKey;
            }

            public Type Type { get; }

            public string EntityKey { get; }

            public string ItemKey { get; }

            public IList<object> Find(Guid entityId, Guid itemId)
            {
                var getQuery = _dao.GetType().GetMethods().First(m => m.Name == "GetQuery" && !m.IsGenericMethod && m.GetParameters().Length == 0);
                var query = (IQueryable)getQuery.Invoke(_dao, null);
                return query.Where($"{EntityKey} == @0 && {ItemKey} == @1", entityId, itemId).ToDynamicList();
            }

            public void Call(string method, object row)
            {
                _dao.GetType().GetMethod(method, new[] { Type }).Invoke(_dao, new[] { row });
            }
        }
    }
}

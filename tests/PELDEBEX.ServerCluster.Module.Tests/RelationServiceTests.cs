/*
 * Saves and deletes item links through the relation proxy on two in-memory link tables and records
 * the notice sent after each change. The link table is chosen by the entity type and item type
 * pair, and a pair with no table is refused before any notice is sent.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using Xunit;

namespace PELDEBEX.ServerCluster.Module.Tests
{
    public class RelationServiceTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so these lists start empty every time.
        /// </summary>
        private readonly MemoryTaskToContactDao _taskToContact = new MemoryTaskToContactDao();
        private readonly MemoryInvoiceToCompanyDao _invoiceToCompany = new MemoryInvoiceToCompanyDao();
        private readonly Notices _notices = new Notices();
        private readonly RelationServiceProxy _service;

        /// <summary>
        /// What the relation service proxy announces after each change.
        /// </summary>
        private class Notices : IRelationMessageService
        {
            public readonly List<string> Sent = new List<string>();
            /// <summary>
            /// Records only the action and item type, in the order sent.
            /// </summary>
            public void OnDeleted(Object.Entity entity, ItemType itemType, IList<Guid> itemIds) => Sent.Add("deleted " + itemType);
            public void OnSaved(Object.Entity entity, ItemType itemType, IList<Guid> itemIds) => Sent.Add("saved " + itemType);
        }

        public RelationServiceTests()
        {
            // RelationService gets the two link DAOs by type; its other dependencies are null.
            _service = new RelationServiceProxy(Memory.Create<RelationService>(_taskToContact, _invoiceToCompany), _notices);
        }

        [Fact]
        public void SaveLinksEachItemOnceAndDeleteUnlinksIt()
        {
            var contact = new Object.Entity(EntityType.Contact, Guid.NewGuid());
            var task = Guid.NewGuid();

            // The task is listed twice and saved twice more, yet one link results; each save still
            // sends its notice.
            _service.Save(contact, ItemType.Task, new[] { task, task });
            _service.Save(contact, ItemType.Task, new[] { task });

            var link = Assert.Single(_taskToContact.Rows);
            Assert.Equal(task, link.TaskId);
            Assert.Equal(contact.Id, link.ContactId);

            _service.Delete(contact, ItemType.Task, new[] { task });
            Assert.Empty(_taskToContact.Rows);
            // Two saves and one delete give three notices, in that order.
            Assert.Equal(new[] { "saved Task", "saved Task", "deleted Task" }, _notices.Sent);
        }

        [Fact]
        public void EstimatesAreLinkedThroughTheInvoiceLinks()
        {
            var company = new Object.Entity(EntityType.Company, Guid.NewGuid());
            var estimate = Guid.NewGuid();

            // An estimate is linked through the invoice-to-company table, with its id stored as
            // InvoiceId.
            _service.Save(company, ItemType.Estimate, new[] { estimate });

            var link = Assert.Single(_invoiceToCompany.Rows);
            Assert.Equal(estimate, link.InvoiceId);
            Assert.Equal(company.Id, link.CompanyId);
        }

        [Fact]
        public void PairWithoutLinkTableIsRefused()
        {
            Assert.Throws<NotSupportedException>(() => _service.Save(new Object.Entity(EntityType.User, Guid.NewGuid()), ItemType.Task, new[] { Guid.NewGuid() }));
            // The refusal comes before any notice is sent.
            Assert.Empty(_notices.Sent);
        }
    }
}

using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using Xunit;

namespace PELDEBEX.ServerCluster.Module.Tests
{
    public class RelationServiceTests
    {
        private readonly MemoryTaskToContactDao _taskToContact = new MemoryTaskToContactDao();
        private readonly MemoryInvoiceToCompanyDao _invoiceToCompany = new MemoryInvoiceToCompanyDao();
        private readonly RelationService _service;

        public RelationServiceTests()
        {
            _service = Memory.Service<RelationService>(("_taskToContactDao", _taskToContact), ("_invoiceToCompanyDao", _invoiceToCompany));
        }

        [Fact]
        public void SaveLinksEachItemOnceAndDeleteUnlinksIt()
        {
            var contact = new Object.Entity(EntityType.Contact, Guid.NewGuid());
            var task = Guid.NewGuid();

            _service.Save(contact, ItemType.Task, new[] { task, task });
            _service.Save(contact, ItemType.Task, new[] { task });

            var link = Assert.Single(_taskToContact.Rows);
            Assert.Equal(task, link.TaskId);
            Assert.Equal(contact.Id, link.ContactId);

            _service.Delete(contact, ItemType.Task, new[] { task });
            Assert.Empty(_taskToContact.Rows);
        }

        [Fact]
        public void EstimatesAreLinkedThroughTheInvoiceLinks()
        {
            var company = new Object.Entity(EntityType.Company, Guid.NewGuid());
            var estimate = Guid.NewGuid();

            _service.Save(company, ItemType.Estimate, new[] { estimate });

            var link = Assert.Single(_invoiceToCompany.Rows);
            Assert.Equal(estimate, link.InvoiceId);
            Assert.Equal(company.Id, link.CompanyId);
        }

        [Fact]
        public void PairWithoutLinkTableIsRefused()
        {
            Assert.Throws<NotSupportedException>(() => _service.Save(new Object.Entity(EntityType.User, Guid.NewGuid()), ItemType.Task, new[] { Guid.NewGuid() }));
        }
    }
}

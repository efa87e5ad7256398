/*
 * Writes contacts from Outlook sync into the client's contact store through ContactDB. Save and
 * Update first rebuild the contact's company and category links from the sync object. SyncCompany
 * runs before SynCategory, inserting any new companies through CompanyDB and linking every company
 * id to the categories through CategoryUtils. Both methods return a new object read back from
 * ContactDB rather than the one passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    using Global = PELDEBEX.Client.Global; // the desktop client's, not the Outlook agent's PELDEBEX.Client.Outlook.Global

    public class OutlookSyncJalneLixContactService : IOutlookSyncJalneLixContactService, ISyncEntityService<Guid, OutlookSyncJalneLixContact>
    {
        private readonly ILogger outlookSyncLogger;

        public OutlookSyncJalneLixContactService(ILoggerFactory loggerFactory)
        {
            outlookSyncLogger = loggerFactory.CreateLogger<OutlookSyncJalneLixContactService>();
        }

        public void Initialize(SyncConfig syncConfig)
        {
        }

        public OutlookSyncJalneLixContact Get(Guid id)
        {
            var jalneLixContact = new OutlookSyncJalneLixContact();
            jalneLixContact.Entity = ContactDB.Read(id);
            return jalneLixContact;
        }

        /// <summary>
        /// Insert returns the new contact id, which is used to read the stored record back.
        /// </summary>
        public OutlookSyncJalneLixContact Save(OutlookSyncJalneLixContact entity)
        {
            SyncCompany(entity);
            SynCategory(entity);

            var id = ContactDB.Insert(this, entity.Entity);
            var jalneLixContact = new OutlookSyncJalneLixContact();
            jalneLixContact.Entity = ContactDB.Read(id);
            return jalneLixContact;
        }

        public OutlookSyncJalneLixContact Update(OutlookSyncJalneLixContact entity)
        {
            SyncCompany(entity);
            SynCategory(entity);

            ContactDB.Update(this, entity.Entity);
            var jalneLixContact = new OutlookSyncJalneLixContact();
            // The read-back uses the id held in entity.Entity.Contact, so the incoming contact
            // must already carry its stored id.
            jalneLixContact.Entity = ContactDB.Read(entity.Entity.Contact.Id);
            return jalneLixContact;
        }

        public void Delete(Guid id)
        {
            ContactDB.Delete(this, id);
        }

        public IList<string> GetDistinction(OutlookSyncJalneLixContact entity)
        {
            // Returns the contact's email addresses, or an empty list when the contact, its entity
            // or its address list is null.
            return entity?.Entity?.EmailAddresses?.Select(m => m.Email).ToList() ?? new List<string>();
        }

        private void SynCategory(OutlookSyncJalneLixContact jalneLix)
        {
            var categories = jalneLix.Categories;
            // Every existing Category link is dropped and one is added per entry in Categories, so
            // the links end up matching that list. ToList copies the matches first so the
            // collection is not changed while it is being enumerated.
            foreach (var businessEntity in jalneLix.Entity.BusinessEntities.Where(m => m.EntityType == EntityType.Category).ToList())
                jalneLix.Entity.BusinessEntities.Remove(businessEntity);
            foreach (var category in categories)
                jalneLix.Entity.BusinessEntities.Add(new Entity(EntityType.Category, category));
        }

        private void SyncCompany(OutlookSyncJalneLixContact jalneLix)
        {
            // Each name in NewCompanies is inserted as a new company on every call, before any
            // links are built.
            var newCompanyIds = NewCompaniesToIds(jalneLix.NewCompanies);
            var existCompanyIds = jalneLix.ExistCompanies;
            var companyIds = newCompanyIds.Concat(existCompanyIds).ToList();
            foreach (var companyId in companyIds)
                CategoryUtils.LinkCategory(jalneLix.Categories, EntityType.Company, companyId);
            // The set collapses repeats: an id listed twice yields one Company link, while
            // LinkCategory above still ran once per occurrence.
            var distinctCompanyIds = new HashSet<Guid>(companyIds);
            foreach (var businessEntity in jalneLix.Entity.BusinessEntities.Where(m => m.EntityType == EntityType.Company).ToList())
                jalneLix.Entity.BusinessEntities.Remove(businessEntity);
            foreach (var companyId in distinctCompanyIds)
                jalneLix.Entity.BusinessEntities.Add(new Entity(EntityType.Company, companyId));
        }

        private IList<Guid> NewCompaniesToIds(IList<string> companies)
        {
            var companyIds = new List<Guid>();
            foreach (var companyName in companies)
            {
                // Each new company is owned by the logged-in user and starts with no business
                // entities.
                var newCompany = new CompanyLong
                {
                    Company = new Company(),
                    OwnerEntity = new Entity(EntityType.User, Global.Global.LoginUserId),
                    BusinessEntities = new Entity[] { }
                };
                newCompany.Company.OwnerId = Global.Global.LoginUserId;
                newCompany.Company.CompanyName = companyName;
                var companyId = CompanyDB.Insert(this, newCompany);
                companyIds.Add(companyId);
            }

            return companyIds;
        }
    }
}

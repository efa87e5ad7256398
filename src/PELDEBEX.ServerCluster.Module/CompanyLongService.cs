/*
 * Loads and stores a company together with its e-mail addresses, phone numbers and post addresses.
 * CompanyLongService maps between the stored Company row and the Entity.Company carried in a
 * CompanyLong. It hands each list of properties to the PropertyRelationParts extensions, which
 * reach properties through PropertyRelation rows keyed by owner type, owner id and property type.
 * Save and Update store the company before its properties, because the property links need its id.
 * Each public method carries a Spring transaction attribute, and the writes ask for
 * repeatable-read isolation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Client
{
    /// <summary>
    /// A company as a whole (CompanyLong), as the company sync adapter reads and stores it.
    /// </summary>
    public interface ICompanyService
    {
        CompanyLong Get(Guid id);

        CompanyLong Save(CompanyLong companyLong, bool replicateMode);

        CompanyLong Update(CompanyLong companyLong);

        void Delete(Guid id);

        /// <summary>
        /// Names of the live companies among the given ids.
        /// </summary>
        IList<string> LoadAllCompanyNames(IList<Guid> ids);
    }
}

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A company as a whole (CompanyLong): the company with its e-mail addresses, phone numbers and post addresses.
    /// </summary>
    public class CompanyLongService : Client.ICompanyService
    {
        private readonly ICompanyDao _companyDao;
        private readonly IEmailAddressDao _emailAddressDao;
        private readonly IPhoneNumberDao _phoneNumberDao;
        private readonly IPostAddressDao _postAddressDao;
        private readonly IPropertyRelationDao _propertyRelationDao;

        public CompanyLongService(ICompanyDao companyDao, IEmailAddressDao emailAddressDao, IPhoneNumberDao phoneNumberDao,
            IPostAddressDao postAddressDao, IPropertyRelationDao propertyRelationDao)
        {
            _companyDao = companyDao;
            _emailAddressDao = emailAddressDao;
            _phoneNumberDao = phoneNumberDao;
            _postAddressDao = postAddressDao;
            _propertyRelationDao = propertyRelationDao;
        }

        /// <summary>An unknown id gives a CompanyLong whose Company is null.</summary>
        [Transaction(ReadOnly = true)]
        public CompanyLong Get(Guid id)
        {
            // A soft-removed row is treated like a missing one, so callers test the returned
            // Company rather than the CompanyLong itself.
            var company = _companyDao.Get(id);
            if (company == null || company.IsRemoved)
            {
                return new CompanyLong();
            }
            // Fields are copied by name, except that Name becomes CompanyName; the three lists
            // come only through the company's live relations.
            return new CompanyLong
            {
                Company = new Entity.Company
                {
                    Id = company.Id, Version = company.Version, Timestamp = company.Timestamp, OwnerId = company.OwnerId, CreatedBy = company.CreatedBy, CreatedOn = company.CreatedOn,
                    ModifiedBy = company.ModifiedBy, ModifiedOn = company.ModifiedOn, CompanyName = company.Name, IsDisabled = company.IsDisabled,
                    IsPurchased = company.IsPurchased, Priority = company.Priority, IndexUpdate = company.IndexUpdate
                },
                EmailAddresses = _propertyRelationDao.LoadProperties(EntityType.Company, id, PropertyType.EmailAddress, _emailAddressDao),
                PhoneNumbers = _propertyRelationDao.LoadProperties(EntityType.Company, id, PropertyType.PhoneNumber, _phoneNumberDao),
                PostAddresses = _propertyRelationDao.LoadProperties(EntityType.Company, id, PropertyType.PostAddress, _postAddressDao)
            };
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public CompanyLong Save(CompanyLong companyLong, bool replicateMode)
        {
            // A fresh row is built, so Id, Version and the timestamps come from the DAO's save.
            // The owner is the OwnerEntity's id when one is given, and otherwise the company's own
            // OwnerId.
            var company = new Company
            {
                Name = companyLong.Company.CompanyName, IsDisabled = companyLong.Company.IsDisabled, IsPurchased = companyLong.Company.IsPurchased,
                Priority = companyLong.Company.Priority, OwnerId = companyLong.OwnerEntity?.Id ?? companyLong.Company.OwnerId,
                CreatedBy = companyLong.Company.CreatedBy, ModifiedBy = companyLong.Company.ModifiedBy
            };
            // The new id is written back into the CompanyLong, so the caller gets it in the
            // returned object and the property saves below link to it.
            var id = companyLong.Company.Id = _companyDao.Save(company).Id;
            // A property whose Id the caller already set is updated rather than stored and linked.
            _propertyRelationDao.SaveProperties(EntityType.Company, id, PropertyType.EmailAddress, companyLong.EmailAddresses, _emailAddressDao);
            _propertyRelationDao.SaveProperties(EntityType.Company, id, PropertyType.PhoneNumber, companyLong.PhoneNumbers, _phoneNumberDao);
            _propertyRelationDao.SaveProperties(EntityType.Company, id, PropertyType.PostAddress, companyLong.PostAddresses, _postAddressDao);
            return companyLong;
        }

        /// <summary>The stored company takes the CompanyLong's fields and properties.</summary>
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public CompanyLong Update(CompanyLong companyLong)
        {
            // The stored row is loaded and only the fields below are overwritten, so any other
            // column keeps its stored value.
            var company = _companyDao.Get(companyLong.Company.Id);
            company.Name = companyLong.Company.CompanyName;
            company.IsDisabled = companyLong.Company.IsDisabled;
            company.IsPurchased = companyLong.Company.IsPurchased;
            company.Priority = companyLong.Company.Priority;
            // Same owner rule as Save: an OwnerEntity wins over the company's own OwnerId.
            company.OwnerId = companyLong.OwnerEntity?.Id ?? companyLong.Company.OwnerId;
            // Who last changed it, where the caller names them (a sync names the users it pairs).
            company.ModifiedBy = companyLong.Company.ModifiedBy == Guid.Empty ? company.ModifiedBy : companyLong.Company.ModifiedBy;
            _companyDao.Update(company);
            // The lists are reconciled against the current links, so an address left out of the
            // list loses its link.
            _propertyRelationDao.SaveProperties(EntityType.Company, company.Id, PropertyType.EmailAddress, companyLong.EmailAddresses, _emailAddressDao);
            _propertyRelationDao.SaveProperties(EntityType.Company, company.Id, PropertyType.PhoneNumber, companyLong.PhoneNumbers, _phoneNumberDao);
            _propertyRelationDao.SaveProperties(EntityType.Company, company.Id, PropertyType.PostAddress, companyLong.PostAddresses, _postAddressDao);
            return companyLong;
        }

        [Transaction]
        public void Delete(Guid id)
        {
            // Only the company id goes to the DAO; this method itself does not touch the property
            // links.
            _companyDao.Delete(id);
        }

        [Transaction(ReadOnly = true)]
        public IList<string> LoadAllCompanyNames(IList<Guid> ids)
        {
            // Contains on the id list becomes an IN test in the query. Removed companies are
            // skipped and no order is applied, so the names do not line up with the ids by
            // position.
            return _companyDao.GetQuery().Where(c => ids.Contains(c.Id) && !c.IsRemoved).Select(c => c.Name).ToList();
        }
    }

    /// <summary>The properties (addresses, numbers) of an entity, held by property relations.</summary>
    public static class PropertyRelationParts
    {
        /// <summary>
        /// Works in two steps: it collects the right-hand ids of the owner's live relations of this
        /// type, then loads the live properties with those ids. A removed property is dropped even
        /// when its link is still live.
        /// </summary>
        public static IList<T> LoadProperties<T>(this IPropertyRelationDao relations, EntityType owner, Guid id, PropertyType type, IObjectDao<T> dao) where T : ObjectBase
        {
            var ids = Relations(relations, owner, id, type).Select(r => r.RightId).ToList();
            return dao.GetQuery().Where(e => ids.Contains(e.Id) && !e.IsRemoved).ToList();
        }

        /// <summary>New properties are stored and linked, listed ones updated, the ones no longer listed lose their link.</summary>
        public static void SaveProperties<T>(this IPropertyRelationDao relations, EntityType owner, Guid id, PropertyType type, IList<T> properties, IObjectDao<T> dao) where T : ObjectBase
        {
            // The relations are materialized with ToList before any delete, so the loop walks a
            // fixed list. Example: links to A and B, and a list holding A plus a new item. B's
            // link is deleted, A is updated, and the new item is saved and linked.
            foreach (var relation in Relations(relations, owner, id, type).ToList().Where(r => properties.All(e => e.Id != r.RightId)))
            {
                relations.Delete(relation);
            }
            foreach (var property in properties)
            {
                // An empty Id marks a property that is not stored yet.
                if (property.Id == Guid.Empty)
                {
                    // The property is saved first because the relation needs its new id.
                    relations.Save(new PropertyRelation(owner, id, type, dao.Save(property).Id));
                }
                else
                {
                    // An existing property is updated in place; this branch neither checks nor
                    // creates its link.
                    dao.Update(property);
                }
            }
        }

        /// <summary>
        /// Live relations from one owner to properties of one type. A removed relation counts as
        /// absent both when loading and in the delete step above.
        /// </summary>
        private static IQueryable<PropertyRelation> Relations(IPropertyRelationDao relations, EntityType owner, Guid id, PropertyType type)
        {
            return relations.GetQuery().Where(r => r.LeftType == owner && r.LeftId == id && r.RightType == type && !r.IsRemoved);
        }
    }
}

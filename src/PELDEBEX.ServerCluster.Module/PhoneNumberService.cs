/*
 * Finds which contacts and companies a phone number belongs to and gives names for them. Numbers
 * hang off entities through property relations whose right side is a phone number.
 * LoadAllPhoneNumbers groups the live numbers by entity. FindEntities matches one number and keeps
 * only entities that the given users own or have shared to them. GetName turns a hit or a user id
 * into a display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The phone numbers of contacts and companies, linked to them through property relations, and the names of
    /// those that a number belongs to. A number matches on area code and local number, and on the country code
    /// where both have one; an entity counts for a user who owns it or to whom it is shared.
    /// </summary>
    public class PhoneNumberService : IPhoneNumberService
    {
        private readonly IPhoneNumberDao _phoneNumberDao;
        private readonly IPropertyRelationDao _propertyRelationDao;
        private readonly IContactDao _contactDao;
        private readonly ICompanyDao _companyDao;
        private readonly ISharedEntityDao _sharedEntityDao;
        private readonly ISystemUserDao _systemUserDao;

        public PhoneNumberService(IPhoneNumberDao phoneNumberDao, IPropertyRelationDao propertyRelationDao, IContactDao contactDao,
            ICompanyDao companyDao, ISharedEntityDao sharedEntityDao, ISystemUserDao systemUserDao)
        {
            _phoneNumberDao = phoneNumberDao;
            _propertyRelationDao = propertyRelationDao;
            _contactDao = contactDao;
            _companyDao = companyDao;
            _sharedEntityDao = sharedEntityDao;
            _systemUserDao = systemUserDao;
        }

        /// <summary>
        /// Joins relations to numbers and groups them in memory after ToList, keyed by the
        /// relation's left id; an entity whose numbers are all removed has no key at all.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, IList<PhoneNumber>> LoadAllPhoneNumbers(EntityType entityType)
        {
            return (from relation in _propertyRelationDao.GetQuery()
                    join phoneNumber in _phoneNumberDao.GetQuery() on relation.RightId equals phoneNumber.Id
                    where relation.LeftType == entityType && relation.RightType == PropertyType.PhoneNumber && !phoneNumber.IsRemoved
                    select new { relation.LeftId, phoneNumber }).ToList()
                .GroupBy(m => m.LeftId).ToDictionary(g => g.Key, g => (IList<PhoneNumber>)g.Select(m => m.phoneNumber).ToList());
        }

        public IList<PELDEBEX.ServerCluster.Object.Entity> FindEntities(Guid userId, PhoneNumber phoneNumber)
        {
            // Wraps the user in a one-item array so both overloads share one matching rule.
            return FindEntities(new[] { userId }, phoneNumber);
        }

        [Transaction(ReadOnly = true)]
        public IList<PELDEBEX.ServerCluster.Object.Entity> FindEntities(IEnumerable<Guid> userIds, PhoneNumber phoneNumber)
        {
            var users = userIds.ToList();
            // Null parts become empty strings so the query can compare them with stored values.
            string countryCode = phoneNumber.CountryCode ?? "", areaCode = phoneNumber.AreaCode ?? "", localNumber = phoneNumber.LocalNumber ?? "";
            // Area code and local number must match, with a null area code counting as empty. An
            // empty country code on either side acts as a wildcard: searching country 1, area 555
            // matches a stored 555 number with no country or with country 1, but not one with
            // country 44. Distinct turns an entity with two matching numbers into a single hit.
            var entities = (from relation in _propertyRelationDao.GetQuery()
                            join number in _phoneNumberDao.GetQuery() on relation.RightId equals number.Id
                            where relation.RightType == PropertyType.PhoneNumber && !number.IsRemoved
                                  && (relation.LeftType == EntityType.Contact || relation.LeftType == EntityType.Company)
                                  && (number.AreaCode ?? "") == areaCode && number.LocalNumber == localNumber
                                  && ((number.CountryCode ?? "") == "" || countryCode == "" || number.CountryCode == countryCode)
                            select new { relation.LeftType, relation.LeftId }).Distinct().ToList();
            var contactIds = entities.Where(m => m.LeftType == EntityType.Contact).Select(m => m.LeftId).ToList();
            var companyIds = entities.Where(m => m.LeftType == EntityType.Company).Select(m => m.LeftId).ToList();
            // A share row counts when it belongs to any of the users and its entity id is in
            // either id list; the ids are loaded here and reused as a Contains list below.
            var shared = _sharedEntityDao.GetQuery().Where(m => !m.IsRemoved && users.Contains(m.UserId)
                && (contactIds.Contains(m.EntityId) || companyIds.Contains(m.EntityId))).Select(m => m.EntityId).ToList();
            // Removed entities drop out even when a number matched; contacts come before companies
            // in the result.
            return _contactDao.GetQuery().Where(m => !m.IsRemoved && contactIds.Contains(m.Id) && (users.Contains(m.OwnerId) || shared.Contains(m.Id)))
                .Select(m => m.Id).ToList().Select(id => new PELDEBEX.ServerCluster.Object.Entity(EntityType.Contact, id))
                .Concat(_companyDao.GetQuery().Where(m => !m.IsRemoved && companyIds.Contains(m.Id) && (users.Contains(m.OwnerId) || shared.Contains(m.Id)))
                    .Select(m => m.Id).ToList().Select(id => new PELDEBEX.ServerCluster.Object.Entity(EntityType.Company, id)))
                .ToList();
        }

        [Transaction(ReadOnly = true)]
        public string GetName(PELDEBEX.ServerCluster.Object.Entity entity)
        {
            switch (entity.EntityType)
            {
                case EntityType.Contact:
                    var contact = _contactDao.Get(entity.Id);
                    // Joins the non-blank name parts with single spaces, so first name Ann, no
                    // middle name and last name Lee give Ann Lee; a missing contact gives null.
                    return contact == null ? null : string.Join(" ", new[] { contact.FirstName, contact.MiddleName, contact.LastName }.Where(m => !string.IsNullOrWhiteSpace(m)));
                case EntityType.Company:
                    return _companyDao.Get(entity.Id)?.Name;
                default:
                    // Any other entity type has no name here.
                    return null;
            }
        }

        [Transaction(ReadOnly = true)]
        public string GetName(Guid userId)
        {
            // Null when no user has this id.
            return _systemUserDao.Get(userId)?.FullName;
        }
    }
}

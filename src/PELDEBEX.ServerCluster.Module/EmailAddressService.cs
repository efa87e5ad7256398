using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>The e-mail addresses of entities, as the desktop client's EmailAddressDB and CommonDB ask for them.</summary>
    public interface IEmailAddressService
    {
        EmailAddress ReadDefault(Object.Entity entity);

        Object.Entity GetEntityFromEmailAddress(Guid userId, string emailAddress);

        IList<Object.Entity> GetEntitiesFromEmailAddress(Guid userId, string emailAddress);
    }

    /// <summary>
    /// An entity's addresses through its property relations; the entities of an address through EmailAddressOps: the
    /// user's own live contacts and companies, then those of others shared with the user.
    /// </summary>
    public class EmailAddressService : IEmailAddressService
    {
        private readonly IPropertyRelationDao _propertyRelationDao;
        private readonly IEmailAddressDao _emailAddressDao;

        public EmailAddressService(IPropertyRelationDao propertyRelationDao, IEmailAddressDao emailAddressDao)
        {
            _propertyRelationDao = propertyRelationDao;
            _emailAddressDao = emailAddressDao;
        }

        /// <summary>The entity's default e-mail address (else its first), null when it has none.</summary>
        [Transaction(ReadOnly = true)]
        public EmailAddress ReadDefault(Object.Entity entity)
        {
            var addresses = _propertyRelationDao.LoadProperties(entity.EntityType, entity.Id, PropertyType.EmailAddress, _emailAddressDao);
            return addresses.FirstOrDefault(a => a.IsDefault) ?? addresses.FirstOrDefault();
        }

        public Object.Entity GetEntityFromEmailAddress(Guid userId, string emailAddress)
        {
            return GetEntitiesFromEmailAddress(userId, emailAddress).FirstOrDefault();
        }

        public IList<Object.Entity> GetEntitiesFromEmailAddress(Guid userId, string emailAddress)
        {
            using (var access = Access.NewAccess("EmailAddressService"))
            {
                return EmailAddressOps.LoadAllEntitiesByEmailAddress(access, userId, emailAddress)
                    .Concat(EmailAddressOps.LoadAllSharedEntitiesByEmailAddress(access, userId, emailAddress)).Distinct().ToList();
            }
        }
    }
}

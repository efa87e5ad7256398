/*
 * Saves a contact arriving from sync, either creating it or merging it into a contact the owner
 * can already reach. Save first expands the single email, phone, mobile and postal values into
 * their lists. It then resolves or creates a company by name and links it through SetCompany. Next
 * it looks for an existing contact by Id, then among the owner's senders, then among shared
 * senders. A match goes to UpdateContact, which merges only company links, phone numbers and the
 * comment before calling the contact service's Update. With no match, the contact service saves a
 * new record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;
using Company = PELDEBEX.ServerCluster.Entity.Company;
using CompanyLong = PELDEBEX.ServerCluster.Client.CompanyLong;
using ContactLong = PELDEBEX.ServerCluster.Client.ContactLong;
using Access = PELDEBEX.ServerCluster.Database.Access;
using ICompanyDao = PELDEBEX.ServerCluster.Module.ICompanyDao;
using ICompanyService = PELDEBEX.ServerCluster.Client.ICompanyService;
using IContactService = PELDEBEX.ServerCluster.Client.IContactService;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class ContactFacade : IContactFacade
    {
        private readonly ICompanyService m_companyService;
        private readonly ICompanyDao m_companyDao;
        private readonly IContactService m_contactService;

        public ContactFacade(ICompanyService companyService, ICompanyDao companyDao, IContactService contactService)
        {
            m_companyService = companyService;
            m_companyDao = companyDao;
            m_contactService = contactService;
        }

        public Guid Save(ContactLongExtension contactLong)
        {
            using (var context = Access.NewAccess("JalneLixAccount"))
            {
                var account = contactLong.Contact.OwnerId;
                // The contact's owner Id is set as the Access-Entity context header before any
                // lookup or service call below.
                ContextHeader.AddHeader("Access-Entity", account);

                // Single-value fields are appended to their lists so that the save and merge paths
                // below only deal with lists. A mobile number lands in PhoneNumbers next to the
                // phone number.
                if (contactLong.EmailAddress != null)
                {
                    contactLong.EmailAddresses.Add(contactLong.EmailAddress);
                }

                if (contactLong.PhoneNumber != null)
                {
                    contactLong.PhoneNumbers.Add(contactLong.PhoneNumber);
                }

                if (contactLong.MobileNumber != null)
                {
                    contactLong.PhoneNumbers.Add(contactLong.MobileNumber);
                }

                if (contactLong.PostAddress != null)
                {
                    contactLong.PostAddresses.Add(contactLong.PostAddress);
                }

                Guid companyId;
                if (string.IsNullOrWhiteSpace(contactLong.CompanyName))
                {
                    companyId = Guid.Empty;
                }
                else
                {
                    var company = this.m_companyDao.GetByName(contactLong.CompanyName);
                    companyId = company == null ? Guid.Empty : company.Id;
                }

                // A non-blank name with no match from GetByName creates a new company. It is owned
                // by the contact's owner as a user entity and carries a copy of the contact's
                // business entities. If the service returns null, the Id stays Guid.Empty and no
                // company is linked.
                if (companyId == Guid.Empty && !string.IsNullOrWhiteSpace(contactLong.CompanyName))
                {
                    var companyLong = new CompanyLong
                    {

                        Company = new Company
                        {
                            CompanyName = contactLong.CompanyName
                        },
                        BusinessEntities = new List<Object.Entity>(contactLong.BusinessEntities),
                        OwnerEntity = new Object.Entity(EntityType.User, account)
                    };

                    companyId = m_companyService.Save(companyLong, false)?.Company.Id ?? Guid.Empty;
                }

                SetCompany(contactLong, companyId);

                ContactLong existContact = null;

                // A supplied Id is used only when that contact is in the owner's contact list;
                // otherwise matching falls through to the email lookups.
                if (contactLong.Contact.Id != Guid.Empty)
                {
                    if (EntityOps.InUserContactList(context, account, new Object.Entity { Id = contactLong.Contact.Id, EntityType = EntityType.Contact }))
                    {
                        existContact = m_contactService.Get(contactLong.Contact.Id);
                    }
                }

                // Email matching tries the owner's own senders first and then shared senders. Both
                // lookups are skipped when no email was supplied.
                if (existContact == null && contactLong.EmailAddress != null)
                {
                    var entity = EmailAddressOps.FindSenderFromEmailAddress(context, account, contactLong.EmailAddress.Email);
                    if (entity != null)
                    {
                        existContact = m_contactService.Get(entity.Id);
                    }
                }

                if (existContact == null && contactLong.EmailAddress != null)
                {
                    var entity = EmailAddressOps.FindSharedSenderFromEmailAddress(context, account, contactLong.EmailAddress.Email);
                    if (entity != null)
                    {
                        existContact = m_contactService.Get(entity.Id);
                    }
                }

                if (existContact != null)
                {
                    return UpdateContact(contactLong, existContact);
                }
                else
                {
                    return m_contactService.Save(contactLong, false).Contact.Id;
                }
            }
        }

        /// <summary>
        /// Merges incoming data into the stored contact. Save has already linked the resolved
        /// company into the incoming BusinessEntities, so that company is carried over here as
        /// well.
        /// </summary>
        private Guid UpdateContact(ContactLong contactLong, ContactLong existContact)
        {
            if (existContact.BusinessEntities == null)
            {
                existContact.BusinessEntities = new List<Object.Entity>();
            }

            if (contactLong.BusinessEntities != null)
            {
                foreach (var entity in contactLong.BusinessEntities.Where(e => e.EntityType == EntityType.Company).ToList())
                {
                    SetCompany(existContact, entity.Id);
                }
            }

            if (existContact.PhoneNumbers == null)
            {
                existContact.PhoneNumbers = new List<PhoneNumber>();
            }

            if (contactLong.PhoneNumbers != null)
            {
                // A number is added only when no stored number has the same FullNumber. hasDefault
                // is rechecked on each pass. For example, with no stored default and incoming
                // defaults A then B, A keeps IsDefault and B has it cleared.
                foreach (var item in contactLong.PhoneNumbers)
                {
                    var hasDefault = existContact.PhoneNumbers.Any(e => e.IsDefault);

                    var inListPhone = existContact.PhoneNumbers.Any(d => StringUtils.EqualsInvariant(d.FullNumber, item.FullNumber));

                    if (inListPhone == false)
                    {
                        if (hasDefault == true)
                        {
                            item.IsDefault = false;
                        }

                        existContact.PhoneNumbers.Add(item);
                    }
                }
            }

            // A non-blank incoming comment is appended on a new line after the stored one rather
            // than replacing it.
            if (!string.IsNullOrWhiteSpace(contactLong.Contact?.Comment))
            {
                if (existContact.Contact.Comment == null)
                {
                    existContact.Contact.Comment = contactLong.Contact.Comment;
                }
                else
                {
                    existContact.Contact.Comment = existContact.Contact.Comment + Environment.NewLine + contactLong.Contact.Comment;
                }
            }

            return m_contactService.Update(existContact).Contact.Id;
        }

        /// <summary>
        /// Adds a Company link for a non-empty Id unless a link with that Id already exists, so
        /// repeated calls never duplicate links. Guid.Empty is ignored.
        /// </summary>
        private void SetCompany(ContactLong contactLong, Guid companyId)
        {
            if (companyId != Guid.Empty)
            {
                var business = new Object.Entity(EntityType.Company, companyId);

                var exist = contactLong.BusinessEntities.Any(e => e.EntityType == EntityType.Company && e.Id == companyId);

                if (!exist)
                {
                    contactLong.BusinessEntities.Add(business);
                }
            }
        }
    }
}

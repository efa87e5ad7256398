/*
 * Links stored SMS records to a contact or company whose phone numbers match the SMS customer
 * number. Each phone number is formatted as a plus sign, a country code (falling back to the SMS
 * setting's current one), the area code and the local number. That string is used to query SMSMain
 * records for the phone owner, and the matches are merged by SMS id. Matched records get a blank
 * customer name filled and are marked known, then every match is linked to the entity through the
 * relation service.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Module
{
    using PELDEBEX.ServerCluster.Client;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Property;
    using PELDEBEX.ServerCluster.Relation;

    public class SMSMainRelationService : ISMSMainRelationService
    {
        private readonly ISMSMainService _smsMainService;
        private readonly ISMSSettingService _smsSettingService;
        private readonly IRelationService _relationService;

        public SMSMainRelationService(ISMSMainService smsMainService,
                                      ISMSSettingService smsSettingService,
                                      IRelationService relationService)
        {
            _smsMainService = smsMainService;
            _smsSettingService = smsSettingService;
            _relationService = relationService;
        }

        /// <summary>
        /// The Spring.NET transaction attribute runs the call in a transaction at RepeatableRead
        /// isolation.
        /// </summary>
        [Spring.Transaction.Interceptor.Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public IList<SMSMain> OnContactUpdated(ContactLong contactLong)
        {
            // A null aggregate yields an empty list, and no relations are saved.
            if (contactLong == null)
            {
                return new List<SMSMain>();
            }
            // The contact's ToString() result is the name written into matched SMS records that
            // have no customer name.
            return ScanAndAddRelatedSMSToContact(
                contactLong.Contact.OwnerId, contactLong.Contact.Id, contactLong.Contact.ToString(), contactLong.PhoneNumbers);
        }

        [Spring.Transaction.Interceptor.Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public IList<SMSMain> OnCompanyUpdated(CompanyLong companyLong)
        {
            if (companyLong == null)
            {
                return new List<SMSMain>();
            }
            return ScanAndAddRelatedSMSToCompany(
                companyLong.Company.OwnerId, companyLong.Company.Id, companyLong.Company.CompanyName, companyLong.PhoneNumbers);
        }

        [Spring.Transaction.Interceptor.Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public IList<SMSMain> ScanAndAddRelatedSMSToContact(Guid phoneOwnerId, Guid contactId, string contactName,
                                                            IList<PhoneNumber> phoneNumbers)
        {
            IDictionary<Guid, SMSMain> smses = GetRelatedSMSes(phoneOwnerId, phoneNumbers);
            
            // An SMS already linked to this contact and already known is skipped. For any other
            // SMS, UpdateSMSWithContactName still writes only when the name is blank or IsKnown is
            // false.
            foreach (SMSMain sms in smses.Values)
            {
                // update all related sms unknown sender list
                if (!sms.ContactIds.Any(m => m == contactId) || !sms.IsKnown)
                {
                    UpdateSMSWithContactName(sms, contactName);
                }
            }

            // link all the SMS to the contact
            IList<Guid> smsIds = smses.Keys.ToList();
            // Every matched id is passed here, including ids already linked to the contact. With
            // no matches, an empty id list is saved.
            _relationService.Save(new Entity(EntityType.Contact, contactId), ItemType.SMS, smsIds);

            return smses.Values.ToList();
        }

        [Spring.Transaction.Interceptor.Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public IList<SMSMain> ScanAndAddRelatedSMSToCompany(Guid phoneOwnerId, Guid companyId, string companyName,
                                                            IList<PhoneNumber> phoneNumbers)
        {
            IDictionary<Guid, SMSMain> smses = GetRelatedSMSes(phoneOwnerId, phoneNumbers);

            // The same rule as for contacts applies, checked against CompanyIds, with the company
            // name as the fill-in name.
            foreach (SMSMain sms in smses.Values)
            {
                // update all related sms unknown sender list
                if (!sms.CompanyIds.Any(m => m == companyId) || !sms.IsKnown)
                {
                    UpdateSMSWithContactName(sms, companyName);
                }
            }

            // link all the SMS to the company
            IList<Guid> smsIds = smses.Keys.ToList();
            _relationService.Save(new Entity(EntityType.Company, companyId), ItemType.SMS, smsIds);

            return smses.Values.ToList();
        }

        private IDictionary<Guid, SMSMain> GetRelatedSMSes(Guid phoneOwnerId,
                                                           IList<PhoneNumber> phoneNumbers)
        {
            // Null or empty numbers return an empty map, so callers save an empty relation list.
            if (phoneNumbers == null || phoneNumbers.Count == 0)
            {
                return new Dictionary<Guid, SMSMain>();
            }

            IDictionary<Guid, SMSMain> smses = new Dictionary<Guid, SMSMain>();
            foreach (PhoneNumber phoneNumber in phoneNumbers)
            {
                string formatedPhoneNumber = GetFormatedPhoneNumber(phoneNumber);

                if (!string.IsNullOrWhiteSpace(formatedPhoneNumber))
                {
                    IList<SMSMain> relatedSMS = GetRelatedSMSes(phoneOwnerId, formatedPhoneNumber);

                    foreach (SMSMain sms in relatedSMS)
                    {
                        // Keying by Id overwrites rather than duplicates an SMS reached through
                        // more than one number.
                        smses[sms.Id] = sms;
                    }
                }
            }

            return smses;
        }

        /// <summary>
        /// For example, CountryCode "1", AreaCode "555" and LocalNumber "0100" give "+15550100". A
        /// blank area code or local number is simply left out, and no separators are added.
        /// </summary>
        private string GetFormatedPhoneNumber(PhoneNumber phoneNumber)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

            stringBuilder.Append("+");

            if (!string.IsNullOrWhiteSpace(phoneNumber.CountryCode))
            {
                stringBuilder.Append(phoneNumber.CountryCode);
            }
            else
            {
                // This blocks on the async setting lookup, once for each number that lacks a
                // country code.
                SMSSetting smsSetting = _smsSettingService.Get().Result;
                if (smsSetting == null)
                {
                    // A missing SMS setting aborts the whole scan whenever any number has no
                    // country code.
                    throw new ApplicationException("Please complete the SMS server settings!");
                }
                stringBuilder.Append(smsSetting.CurrentCountryCode);
            }

            if (!string.IsNullOrWhiteSpace(phoneNumber.AreaCode))
            {
                stringBuilder.Append(phoneNumber.AreaCode);
            }

            if (!string.IsNullOrWhiteSpace(phoneNumber.LocalNumber))
            {
                stringBuilder.Append(phoneNumber.LocalNumber);
            }

            return stringBuilder.ToString();
        }

        private IList<SMSMain> GetRelatedSMSes(Guid phoneOwnerId, string formattedNumber)
        {
            // Blocks synchronously on the async query result.
            return _smsMainService.GetByCustomerNumber(phoneOwnerId, formattedNumber).Result;
        }

        private void UpdateSMSWithContactName(SMSMain sms, string contactName)
        {
            // The update is saved only if the name was filled or the known flag changed, so an SMS
            // that is already complete causes no write.
            bool modified = false;
            // An existing customer name is kept, and only a blank or whitespace name is replaced.
            if (string.IsNullOrWhiteSpace(sms.CustomerName))
            {
                sms.CustomerName = contactName;
                modified = true;
            }
            if (!sms.IsKnown)
            {
                sms.IsKnown = true;
                modified = true;
            }

            if (modified)
            {
                _smsMainService.Update(sms);
            }
        }
    }
}

/*
 * Links phones to a contact or company after that record changes. Each of its phone numbers is
 * joined into one string, and the phone service looks up related phones for the owner. The matches
 * are collected by phone id. Matched phones not yet tied to the target, or not yet known, have
 * their addition flagged as known. The relation service then saves the target-to-phone links.
 * Public methods run in repeatable-read transactions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module;

public class PhoneRelationService : IPhoneRelationService
{
    private readonly IPhoneService phoneService;
    private readonly IRelationService relationService;

    public PhoneRelationService(IPhoneService phoneService, IRelationService relationService)
    {
        this.phoneService = phoneService;
        this.relationService = relationService;
    }

    [Transaction(IsolationLevel.RepeatableRead)]
    public IList<Phone> OnContactUpdated(ContactLong contactLong)
    {
        // A null input returns an empty list, and no relations are saved.
        if (contactLong == null)
        {
            return new List<Phone>();
        }

        return ScanAndAddRelatedPhoneToContact(contactLong.Contact.OwnerId, contactLong.Contact.Id, contactLong.PhoneNumbers);
    }

    [Transaction(IsolationLevel.RepeatableRead)]
    public IList<Phone> OnCompanyUpdated(CompanyLong companyLong)
    {
        if (companyLong == null)
        {
            return new List<Phone>();
        }

        return ScanAndAddRelatedPhoneToCompany(companyLong.Company.OwnerId, companyLong.Company.Id, companyLong.PhoneNumbers);
    }

    [Transaction(IsolationLevel.RepeatableRead)]
    public IList<Phone> ScanAndAddRelatedPhoneToContact(Guid phoneOwnerId, Guid contactId, IList<PhoneNumber> phoneNumbers)
    {
        // Keyed by phone id, so a phone matched by several numbers is handled once.
        var phoneDict = GetRelatedPhoneDictionary(phoneOwnerId, phoneNumbers);
        foreach(var phone in phoneDict.Values)
        {
            // This tests the loaded phone; MakeSurePhoneIsKnown rereads the addition and writes
            // only if its flag is still false.
            if(!phone.Contacts.Any(m => m.Id == contactId) || !phone.IsKnown)
            {
                MakeSurePhoneIsKnown(phone.Id);
            }
        }
        
        // Every matched id is passed, including phones already linked; with no usable numbers the
        // list is empty.
        relationService.Save(new Object.Entity(EntityType.Contact, contactId), ItemType.Phone, phoneDict.Keys.ToList());

        return phoneDict.Values.ToList();
    }
    
    [Transaction(IsolationLevel.RepeatableRead)]
    public IList<Phone> ScanAndAddRelatedPhoneToCompany(Guid phoneOwnerId, Guid companyId, IList<PhoneNumber> phoneNumbers)
    {
        var phoneDict = GetRelatedPhoneDictionary(phoneOwnerId, phoneNumbers);
        foreach(var phone in phoneDict.Values)
        {
            // Same flow as the contact variant, but the link test uses phone.Companies.
            if(!phone.Companies.Any(m => m.Id == companyId) || !phone.IsKnown)
            {
                MakeSurePhoneIsKnown(phone.Id);
            }
        }
        
        relationService.Save(new Object.Entity(EntityType.Company, companyId), ItemType.Phone, phoneDict.Keys.ToList());

        return phoneDict.Values.ToList();
    }

    private IDictionary<Guid, Phone> GetRelatedPhoneDictionary(Guid phoneOwnerId, IList<PhoneNumber> phoneNumbers)
    {
        // Null or empty input gives an empty dictionary, so callers save an empty id list.
        if (phoneNumbers == null || phoneNumbers.Count == 0)
        {
            return new Dictionary<Guid, Phone>();
        }

        var phoneDict = new Dictionary<Guid, Phone>();
        foreach (var phoneNumber in phoneNumbers)
        {
            var fullPhoneNumber = GetFullPhoneNumber(phoneNumber);
            // Numbers whose parts are all blank are skipped instead of queried.
            if (!String.IsNullOrWhiteSpace(fullPhoneNumber))
            {
                var relatedPhones = GetRelatedPhones(phoneOwnerId, fullPhoneNumber);
                foreach (var relatedPhone in relatedPhones)
                {
                    // The indexer is used rather than Add, so a duplicate id overwrites instead of
                    // throwing.
                    phoneDict[relatedPhone.Id] = relatedPhone;
                }
            }
        }

        return phoneDict;
    }

    private IList<Phone> GetRelatedPhones(Guid phoneOwnerId, string fullPhoneNumber)
    {
        return phoneService.GetRelatedPhones(phoneOwnerId, fullPhoneNumber);
    }

    private void MakeSurePhoneIsKnown(Guid phoneId)
    {
        //正式登记为已知
        var addition = phoneService.GetPhoneAddition(phoneId);
        // Skipping the update keeps already-known phones from being rewritten.
        if (!addition.IsKnown)
        {
            addition.IsKnown = true;
            phoneService.Update(addition);
        }
    }
    
    private string GetFullPhoneNumber(PhoneNumber phoneNumber)
    {
        var sb = new StringBuilder();
        // Parts are joined with no separator, and blank parts are dropped. For example, "86", "10"
        // and "1234567" give "86101234567".
        if(!String.IsNullOrWhiteSpace(phoneNumber.CountryCode))
        {
            sb.Append(phoneNumber.CountryCode);
        }
        if(!String.IsNullOrWhiteSpace(phoneNumber.AreaCode))
        {
            sb.Append(phoneNumber.AreaCode);
        }
        if(!String.IsNullOrWhiteSpace(phoneNumber.LocalNumber))
        {
            sb.Append(phoneNumber.LocalNumber);
        }

        return sb.ToString();
    }
}

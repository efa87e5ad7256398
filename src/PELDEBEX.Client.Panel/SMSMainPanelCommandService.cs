/*
 * Runs commands on the SMS conversation list. Populate builds a default contact from a
 * conversation's customer number, hands it to the contact editor and sends any returned contact to
 * the server. The two paste methods link each selected conversation to a target contact or
 * company. They then add the phone numbers of the conversations owned by the logged-in user to
 * that target and ask the server to attach related SMS for the numbers it returns. Each command
 * raises the waiting view model's busy flag and clears it in a finally block.
 */
namespace PELDEBEX.Client.Panel
{
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using SMS.Interface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using PELDEBEX.Client.Access.Cache.Shared;
    using PELDEBEX.Client.Access.Proxy;
    using PELDEBEX.Client.Command;
    using PELDEBEX.Client.Communication.Service;
    using PELDEBEX.Client.Framework.Business;
    using PELDEBEX.Client.Framework.Container;
    using PELDEBEX.Client.Framework.Contact;
    using PELDEBEX.Client.Global;
    using Global = PELDEBEX.Client.Global;
    using PELDEBEX.Client.Interface;
    using PELDEBEX.Client.Language;
    using PELDEBEX.Library.FormLibrary;
    using PELDEBEX.ServerCluster.Client;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Property;
    using PELDEBEX.Utils.Common;
    using PELDEBEX.Client.Framework;
    using Task = System.Threading.Tasks.Task;

    public class SMSMainPanelCommandService : BasePanelCommandService<SMSMainListView>, ISMSMainPanelCommandService
    {
        private readonly IContactEditService contactEditService;

        public SMSMainPanelCommandService(IContactEditService contactEditService)
        {
            this.contactEditService = contactEditService;
        }
        /// <summary>
        /// Works on a thread-pool thread; the token only stops Task.Run from starting the work when
        /// already cancelled and is not checked inside it.
        /// </summary>
        protected override async Task Populate(SMSMainListView listView, WaitingViewModel waitingViewModel, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default)
        {
            try
            {
                await Task.Run(() =>
                {
                    waitingViewModel.IsBusy = true;
                    SMSMain smsMain = ServerProvider.Server.SMSMainDB.Get(listView.Id);
                    var contact = contactEditService.CreateDefaultContactLong();

                    // The customer number is added only when it parses as a valid number;
                    // otherwise the contact is created without a phone.
                    var phoneNum = GetPhoneNumber(smsMain);
                    if (phoneNum != null)
                    {
                        contact.PhoneNumbers.Add(phoneNum);
                    }
                    // Busy is cleared while the contact editor runs and raised again only if it
                    // returns a contact to save.
                    waitingViewModel.IsBusy = false;
                    var customerinfo = contactEditService.PopulateContactLong(contact);
                    if (customerinfo != null)
                    {
                        waitingViewModel.IsBusy = true;
                        ServerProvider.Server.SMSMainDB.OnUpdateContact(customerinfo);
                    }
                }, token);

            }
            finally
            {

                // Clears the flag whether the work finished, was cancelled or threw.
                waitingViewModel.IsBusy = false;

            }
        }
        public void PasteSMSMainToContact(WaitingViewModel waitingViewModel, IList<Guid> itemIds, Guid targetEntityId)
        {
            waitingViewModel.IsBusy = true;
            try
            {
                IList<PhoneNumber> phoneNumbers = new List<PhoneNumber>();
                IList<SMSMain> sMSMains = new List<SMSMain>();
                IList<PhoneNumber> phoneNumber;
                // Every selected conversation is linked to the target, but only those owned by the
                // logged-in user contribute phone numbers. Example: three items, two owned, one of
                // those with an unparseable number, gives three links and one number.
                foreach (Guid itemId in itemIds)
                {
                    var sms = ServerProvider.Server.SMSMainDB.Get(itemId);
                    if (sms.OwnerId == Global.Global.LoginUserId)
                    {
                        sMSMains.Add(sms);
                    }
                    AddSMSMainToContact(sms, targetEntityId);
                }

                foreach (var sms in sMSMains)
                {
                    var phoneNum = GetPhoneNumber(sms);
                    if (phoneNum != null)
                    {
                        phoneNumbers.Add(phoneNum);
                    }
                }
                // The server's returned list, not the local one, decides whether related SMS are
                // scanned; a null result skips the scan.
                phoneNumber = ServerProvider.Server.ContactDB.AddPhoneNumbers(targetEntityId, phoneNumbers);
                if (phoneNumber != null)
                {
                    ContactItem target = ContactDB.ContactFromContactId(targetEntityId);
                    // The target is read from the client cache by id to pass its name to the scan.
                    ServerProvider.Server.SMSMainDB.ScanAndAddRelatedSMSToContact(Global.Global.LoginUserId, targetEntityId, target.Name, phoneNumber);
                }
            }
            finally
            {
                waitingViewModel.IsBusy = false;
            }
        }

        public void PasteSMSMainToCompany(WaitingViewModel waitingViewModel, IList<Guid> itemIds, Guid targetEntityId)
        {
            waitingViewModel.IsBusy = true;
            try
            {
                IList<PhoneNumber> phoneNumbers = new List<PhoneNumber>();
                IList<SMSMain> sMSMains = new List<SMSMain>();
                IList<PhoneNumber> phoneNumber;
                foreach (Guid itemId in itemIds)
                {
                    var sms = ServerProvider.Server.SMSMainDB.Get(itemId);
                    if (sms.OwnerId == Global.Global.LoginUserId)
                    {
                        sMSMains.Add(sms);
                    }
                    AddSMSMainToCompany(sms, targetEntityId);
                }

                foreach (var sms in sMSMains)
                {
                    var phoneNum = GetPhoneNumber(sms);
                    if (phoneNum != null)
                    {
                        phoneNumbers.Add(phoneNum);
                    }
                }
                // Same flow as the contact paste, sent to the company store.
                phoneNumber = ServerProvider.Server.CompanyDB.AddPhoneNumbers(targetEntityId, phoneNumbers);

                if (phoneNumber != null)
                {
                    CompanyItem target = CompanyDB.CompanyFromCompanyId(targetEntityId);
                    ServerProvider.Server.SMSMainDB.ScanAndAddRelatedSMSToCompany(Global.Global.LoginUserId, targetEntityId, target.Name, phoneNumber);
                }
            }
            finally
            {
                waitingViewModel.IsBusy = false;
            }
        }

        private void AddSMSMainToContact(SMSMain sMSMain, Guid contactId)
        {
            // A conversation already linked to this contact is skipped, so pasting twice does not
            // save a duplicate relation.
            if (sMSMain.Contacts.Any((EntityView t) => t.Id == contactId))
            {
                return;
            }
            Entity source = new Entity()
            {
                EntityType = EntityType.Contact,
                Id = contactId
            };
            // The relation is saved with the contact as source and a one-item list holding the
            // conversation id.
            IList<Guid> targetId = new List<Guid>()
            {
                sMSMain.Id
            };
            ServerProvider.Server.RelationDB.Save(source, ItemType.SMS, targetId);
        }

        private PhoneNumber GetPhoneNumber(SMSMain sMSMain, string label = null)
        {
                 // The customer number is parsed with the user's current country code as the
                 // default country, so a number without a country prefix is read as local.
                 var (countryCode, countryName, cityCode, localNumber) = PhoneNumberUtil.Parse(sMSMain.CustomerNumber,  Global.Global.CurrentCountryCode);
            if (PhoneNumberUtil.IsValid((countryCode, countryName, cityCode, localNumber)))
            {
                // Valid numbers get the given label or, when none is passed,
                // LanguageID.Common_SMSMain, and are marked as able to receive SMS.
                return new PhoneNumber(countryCode, countryName, cityCode, localNumber)
                {
                    Label = label ?? LanguageID.Common_SMSMain,
                    IsSupportSMS = true
                };
            }
            else
            {
                // Callers treat null as "no usable number" and skip it.
                return null;
            }
        }

        private void AddSMSMainToCompany(SMSMain sMSMain, Guid companyId)
        {
            // Skips conversations already linked to this company, so no relation is saved twice.
            if (sMSMain.Companies.Any((EntityView t) => t.Id == companyId))
            {
                return;
            }
            Entity source = new Entity()
            {
                EntityType = EntityType.Company,
                Id = companyId
            };
            IList<Guid> targetId = new List<Guid>()
            {
                sMSMain.Id
            };
            ServerProvider.Server.RelationDB.Save(source, ItemType.SMS, targetId);
        }
    }
}

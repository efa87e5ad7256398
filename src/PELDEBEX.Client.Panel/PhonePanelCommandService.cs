/*
 * Turns phone call records into contact data and links calls to contacts or companies. Populate
 * runs on a worker thread: it reads the call, splits the remote party's name, builds a default
 * contact with the parsed remote number, lets the edit service fill it in, and hands any returned
 * contact back to the phone store. The two paste methods relate every selected call to the target
 * entity, add numbers from the calls owned by the logged-in user, then scan for other calls
 * matching the added numbers. Each public path raises the busy flag and clears it in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using PELDEBEX.Client.Access;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Contact;
using PELDEBEX.Client.Framework.Phone;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel {
    public class PhonePanelCommandService : BasePanelCommandService<PhoneListView>, IPhonePanelCommandService {
        private readonly IContactEditService _contactEditService;

        public PhonePanelCommandService(IContactEditService contactEditService) => _contactEditService = contactEditService;


        /// <summary>
        /// The busy flag is dropped before PopulateContactLong and raised again only when it
        /// returns a contact to save. The finally clears it even if the work throws. The token only
        /// stops the work if it is cancelled before Task.Run starts it.
        /// </summary>
        protected override async Task Populate(PhoneListView listView, WaitingViewModel waitingViewModel, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default) {
            try {
                await Task.Run(() => {
                        waitingViewModel.IsBusy = true;
                        var phone = ServerProvider.Server.PhoneDB.Get(listView.Id);
                        var (firstName, lastName) = SplitCallerName(phone);
                        var contactLong = _contactEditService.CreateDefaultContactLong();
                        contactLong.Contact.FirstName = firstName;
                        contactLong.Contact.LastName = lastName;
                        // A null number means the remote number failed validation, so the contact
                        // is prefilled with the name only.
                        var number = AccountPhoneNumber(phone);
                        if (number != null) {
                            contactLong.PhoneNumbers.Add(number);
                        }

                        waitingViewModel.IsBusy = false;
                        var longClient = _contactEditService.PopulateContactLong(contactLong);
                        if (longClient != null) {
                            waitingViewModel.IsBusy = true;
                            ServerProvider.Server.PhoneDB.OnUpdateContact(longClient);
                        }
                    }, token
                );
            } finally {
                waitingViewModel.IsBusy = false;
            }
        }


        /// <summary>
        /// Relations are saved for every selected call, but numbers are copied only from calls
        /// whose owner is the logged-in user.
        /// </summary>
        public void PastePhoneToContact(WaitingViewModel waitingViewModel, IList<Guid> itemIds, Guid targetEntityId) {
            waitingViewModel.IsBusy = true;
            try {
                IList<Phone>       phones        = new List<Phone>();
                IList<PhoneNumber> phoneNumbers  = new List<PhoneNumber>();
                foreach (var itemId in itemIds) {
                    var phone = ServerProvider.Server.PhoneDB.Get(itemId);
                    if (phone.OwnerId == Global.Global.LoginUserId) {
                        phones.Add(phone);
                    }

                    AddPhoneEntityRelation(phone, targetEntityId);
                }

                foreach (var phone in phones) {
                    var phoneNumber = AccountPhoneNumber(phone);
                    if (phoneNumber != null) {
                        phoneNumbers.Add(phoneNumber);
                    }
                }

                // The returned list drives the scan for related calls, and a null result skips
                // that scan.
                var addedPhoneNumbers = ServerProvider.Server.ContactDB.AddPhoneNumbers(targetEntityId, phoneNumbers);
                if (addedPhoneNumbers != null) {
                    ServerProvider.Server.PhoneDB.ScanAndAddRelatedPhoneToContact(Global.Global.LoginUserId, targetEntityId, addedPhoneNumbers);
                }
            } finally {
                waitingViewModel.IsBusy = false;
            }
        }

        /// <summary>
        /// Returns early when the call already lists this contact, so a repeated paste writes no
        /// second relation.
        /// </summary>
        private void AddPhoneEntityRelation(Phone phone, Guid entityId) {
            var contactContained = phone.Contacts.Any(x => x.Id == entityId);
            if (contactContained) {
                return;
            }

            var andedEntity = new Entity {
                EntityType = EntityType.Contact,
                Id         = entityId
            };
            var                 phoneIds       = new List<Guid> { phone.Id };
            ServerProvider.Server.RelationDB.Save(andedEntity, ItemType.Phone, phoneIds);
        }


        /// <summary>
        /// The remote number is the source number for incoming calls and the destination number
        /// otherwise. It is parsed against the current country code, and an invalid number yields
        /// null. Every caller here omits the label, so Label falls back to the unknown constant,
        /// while IsSupportSMS is still computed from the null label.
        /// </summary>
        private PhoneNumber AccountPhoneNumber(Phone phone, string label = null) {
            var (countryCode, region, number, extension) = PhoneNumberUtil.Parse(phone.Direction == ItemDirection.Incoming ? phone.SourceNumber : phone.DestinationNumber, Global.Global.CurrentCountryCode);
            if (PhoneNumberUtil.IsValid((countryCode, region, number, extension))) {
                return new PhoneNumber(countryCode, region, number, extension) {
                    Label         = label ?? Language.Constants.UNKNOWN,
                    IsSupportSMS = PhoneNumberUtil.IsSupportSMS(label)
                };
            }
            return null;
        }

        /// <summary>
        /// Follows the same steps as PastePhoneToContact, but uses the company store, the call's
        /// company list and the company scan.
        /// </summary>
        public void PastePhoneToCompany(WaitingViewModel waitingViewModel, IList<Guid> itemIds, Guid targetEntityId) {
            waitingViewModel.IsBusy = true;
            try {
                IList<Phone>       phones        = new List<Phone>();
                IList<PhoneNumber> phoneNumbers  = new List<PhoneNumber>();
                foreach (var itemId in itemIds) {
                    var phone = ServerProvider.Server.PhoneDB.Get(itemId);
                    if (phone.OwnerId == Global.Global.LoginUserId) {
                        phones.Add(phone);
                    }

                    AddPhoneCompanyRelation(phone, targetEntityId);
                }

                foreach (var phone in phones) {
                    var phoneNumber = AccountPhoneNumber(phone);
                    if (phoneNumber != null) {
                        phoneNumbers.Add(phoneNumber);
                    }
                }

                var addedPhoneNumbers = ServerProvider.Server.CompanyDB.AddPhoneNumbers(targetEntityId, phoneNumbers);
                if (addedPhoneNumbers != null) {
                    ServerProvider.Server.PhoneDB.ScanAndAddRelatedPhoneToCompany(Global.Global.LoginUserId, targetEntityId, addedPhoneNumbers);
                }
            } finally {
                waitingViewModel.IsBusy = false;
            }
        }

        private void AddPhoneCompanyRelation(Phone phone, Guid entityId) {
            var companyContained = phone.Companies.Any(x => x.Id == entityId);
            if (companyContained) {
                return;
            }

            var                 andedEntity = new Entity {EntityType = EntityType.Company, Id = entityId};
            var                 phoneIds    = new List<Guid> { phone.Id };
            ServerProvider.Server.RelationDB.Save(andedEntity, ItemType.Phone, phoneIds);
        }


        /// <summary>
        /// Uses CallerName for incoming calls and CalleeName otherwise, and passes each part
        /// through CapFirstLetter. For example, "john  smith jr" gives the parts john, smith and jr
        /// once empty parts are removed. The first two become the first and last name, and jr is
        /// dropped. A name with no space becomes the first name.
        /// </summary>
        private static (string firstName, string lastName) SplitCallerName(Phone entity) {
            string firstName = null, lastName = null;
            var callerName = entity.Direction == ItemDirection.Incoming ? entity.CallerName : entity.CalleeName;
            if (!string.IsNullOrEmpty(callerName)) {
                if (callerName.IndexOf(' ') != -1) {
                    var names = PELDEBEX.Utils.Common.Format.FilterEmptyString(callerName.Split(' '));
                    if (names.Length > 1) {
                        firstName = PELDEBEX.Utils.Common.Format.CapFirstLetter(names[0]);
                        lastName  = PELDEBEX.Utils.Common.Format.CapFirstLetter(names[1]);
                    } else if (names.Length == 1) {
                        // A single word next to spaces is placed by comparing its position with
                        // the first space. For "anna " the word is at index 0, before the space at
                        // 4, so it becomes the first name. For " anna" it is at index 1, after the
                        // space at 0, so it becomes the last name.
                        if (callerName.IndexOf(names[0], StringComparison.Ordinal) < callerName.IndexOf(' ')) {
                            firstName = PELDEBEX.Utils.Common.Format.CapFirstLetter(names[0]);
                        } else {
                            lastName = PELDEBEX.Utils.Common.Format.CapFirstLetter(names[0]);
                        }
                    }
                } else {
                    firstName = PELDEBEX.Utils.Common.Format.CapFirstLetter(callerName);
                }
            }

            return (firstName, lastName);
        }
    }
}

/*
 * Accepts contact submissions under the DrataLorApiPolicy and either updates the contact that
 * matches by email or creates a new one. The constructor turns the DrataLorApi server setting into
 * two case-insensitive lookups keyed by referring page: one gives a business location, the other a
 * tracking-id prefix. Post validates the model, splits the phone number, parses the optional
 * dates, applies the prefix, resolves the company by name and files the location into one of eight
 * lists. It then searches by email inside a Contact.Database access scope. A hit is updated
 * through Client.IContactService and its id returned; otherwise a new contact is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;


namespace PELDEBEX.ServerCluster.Module
{
    
    /// <summary>
    /// The route resolves to api/DrataLorContact.
    /// </summary>
    [Authorize(Policy = "DrataLorApiPolicy")]
    [Route("api/[controller]")]
    public class DrataLorContactController : Controller
    {
        readonly Client.IContactService _contactService;
        readonly ICompanyService _companyService;
        /// <summary>
        /// Maps a referring page to its business location. It is filled in the constructor and only
        /// read afterwards, and keys ignore case, so "PageA" and "pagea" hit the same entry.
        /// </summary>
        readonly IDictionary<string, string> _referrerBusinessLocationMap;
        /// <summary>
        /// Maps a referring page to the prefix put in front of submitted tracking ids. Pages
        /// without a stored prefix have no entry.
        /// </summary>
        readonly IDictionary<string, string> _referrerToTrackingPrefixMap;

        public DrataLorContactController(
            Client.IContactService contactService, ICompanyService companyService, IServerSettingDao serverSettingDao)
        {
            _referrerBusinessLocationMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            _referrerToTrackingPrefixMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            _contactService = contactService;
            _companyService = companyService;
            var apiSettings = serverSettingDao.Get(PluginGroups.DrataLorApi).Value;
            var apiSettingList = JsonUtils.FromJson<IList<DrataLorApiSetting>>(apiSettings);
            // The indexer assigns rather than adds, so a later setting with the same referring URL
            // (ignoring case) overwrites an earlier one.
            foreach (var apiSetting in apiSettingList)
            {
                _referrerBusinessLocationMap[apiSetting.ReferringUrl] = apiSetting.ReferringLocation;

                // A prefix that compares equal to "" is not stored. For that page, TryGetValue in
                // Post misses and the tracking id is kept as submitted.
                if (!StringUtils.EqualsInvariant(apiSetting.TrackingIdPrefix, ""))
                {
                    _referrerToTrackingPrefixMap[apiSetting.ReferringUrl] = apiSetting.TrackingIdPrefix;
                }
            }
        }

        [HttpPost]
        public IActionResult Post([FromBody]DrataLorContactViewModel viewModel)
        {
            if (ModelState.IsValid)
            {
                // The caller's access key is passed to the email lookup and becomes the owner
                // entity id of a new contact.
                var accessKey = ContextHeader.GetHeader<Guid>("X-AccessKey");
                // Items 1 to 4 of the parsed tuple fill the country code, area code, local number
                // and extension of the PhoneNumber built on both paths.
                var tuple = PhoneNumberUtil.Parse(viewModel.MobilePhone, "");
                var countryCode = tuple.Item1;
                var areaCode = tuple.Item2;
                var localNumber = tuple.Item3;
                var extension = tuple.Item4;
                DateTime dob;
                // Both dates are optional. When TryParse fails, the flag stays false and the
                // matching extension key is not written, so an update keeps the value the contact
                // already had.
                var parseDob = DateTime.TryParse(viewModel.DOBOfMother, out dob);
                DateTime dd;
                var parseDd = DateTime.TryParse(viewModel.DueDate, out dd);
                var referralPage = viewModel.ReferralPage;
                var trackingId = viewModel.TrackingId;

                string trackingIdPrefix;
                // Example: with prefix "AB-" configured for the submitted referral page and
                // TrackingId "123", the stored tracking id becomes "AB-123". For any other page
                // the id is left unchanged.
                if (_referrerToTrackingPrefixMap.TryGetValue(viewModel.ReferralPage, out trackingIdPrefix))
                {
                    trackingId = trackingIdPrefix + trackingId;
                }

                var companyName = viewModel.Company;
                var businessEntity = Guid.Empty;
                // businessEntity stays Guid.Empty when the name is blank or no company matches it,
                // and Guid.Empty later means no company link is added.
                if (!String.IsNullOrWhiteSpace(companyName))
                {
                    var company = _companyService.GetByName(companyName);
                    if (company != null)
                    {
                        businessEntity = company.Id;
                    }
                }

                // There is one list per location group. At most one list receives a value, and all
                // eight are written to the contact so that every key is always present.
                var referringUrlList1 = new List<string>();
                var referringUrlList2 = new List<string>();
                var referringUrlList3 = new List<string>();
                var referringUrlList4 = new List<string>();
                var referringUrlList5 = new List<string>();
                var referringUrlList6 = new List<string>();
                var referringUrlList7 = new List<string>();
                var referringUrlList8 = new List<string>();

                string referringUrl;
                // The location is tested against the prefixes in this order, ignoring case, and
                // only the first match is recorded. Example: "OCN-Main" fails "ocdl", matches
                // "ocn", lands in referringUrlList2 and is stored under the "ocn" key. A location
                // with none of these prefixes leaves all the lists empty.
                if (_referrerBusinessLocationMap.TryGetValue(viewModel.ReferralPage, out referringUrl))
                {
                    if (referringUrl.StartsWith("ocdl", StringComparison.OrdinalIgnoreCase))
                    {
                        referringUrlList1.Add(referringUrl);
                    }
                    else if (referringUrl.StartsWith("ocn", StringComparison.OrdinalIgnoreCase))
                    {
                        referringUrlList2.Add(referringUrl);
                    }
                    else if (referringUrl.StartsWith("sac", StringComparison.OrdinalIgnoreCase))
                    {
                        referringUrlList3.Add(referringUrl);
                    }
                    else if (referringUrl.StartsWith("sfvld", StringComparison.OrdinalIgnoreCase))
                    {
                        referringUrlList4.Add(referringUrl);
                    }
                    else if (referringUrl.StartsWith("sfvn", StringComparison.OrdinalIgnoreCase))
                    {
                        referringUrlList5.Add(referringUrl);
                    }
                    else if (referringUrl.StartsWith("shasta", StringComparison.OrdinalIgnoreCase))
                    {
                        referringUrlList6.Add(referringUrl);
                    }
                    else if (referringUrl.StartsWith("ucsf", StringComparison.OrdinalIgnoreCase))
                    {
                        referringUrlList7.Add(referringUrl);
                    }
                    else if (referringUrl.StartsWith("fwl", StringComparison.OrdinalIgnoreCase))
                    {
                        referringUrlList8.Add(referringUrl);
                    }
                }

                // The scope covers the email lookup and the whole update path. It is disposed
                // before a new contact is built.
                using (var access = Access.NewAccess("Contact.Database"))
                {
                    // Only the first contact found for this address is used.
                    var contactEntity = EmailAddressOps.LoadFirstContactByEmailAddress(access, accessKey, viewModel.EmailAddress);
                    // The label is set before branching, so the address used in the duplicate
                    // check and in a new contact both carry "Mobile".
                    viewModel.ShippingAddress.Label = "Mobile";

                    if (contactEntity != null)
                    {
                        // The full record is reloaded so that its phones, addresses, business
                        // entities and extensions can be edited and written back together.
                        var contactLong = _contactService.Get(contactEntity.Id);
                        contactLong.Contact.FirstName = viewModel.FirstName;
                        contactLong.Contact.LastName = viewModel.LastName;
                        contactLong.Contact.MiddleName = viewModel.MiddleName;

                        // Every referral key is reassigned, so the location lists from an earlier
                        // submission are replaced. At least seven of them become empty lists.
                        contactLong.Extension.Extensions["ReferralPage"] = referralPage;
                        contactLong.Extension.Extensions["TrackingId"] = trackingId;
                        contactLong.Extension.Extensions["ocdl"] = referringUrlList1;
                        contactLong.Extension.Extensions["ocn"] = referringUrlList2;
                        contactLong.Extension.Extensions["ReferralPageBusinessLocation3"] = referringUrlList3;
                        contactLong.Extension.Extensions["sfvld"] = referringUrlList4;
                        contactLong.Extension.Extensions["sfvn"] = referringUrlList5;
                        contactLong.Extension.Extensions["ReferralPageBusinessLocation6"] = referringUrlList6;
                        contactLong.Extension.Extensions["ReferralPageBusinessLocation7"] = referringUrlList7;
                        contactLong.Extension.Extensions["fwl"] = referringUrlList8;

                        if (parseDob)
                        {
                            contactLong.Extension.Extensions["DOBOfMother"] = dob;
                        }

                        if (parseDd)
                        {
                            contactLong.Extension.Extensions["DueDate"] = dd;
                        }

                        // Compares the raw submitted string with each stored FullNumber. A new
                        // Mobile number is appended only when none is exactly equal.
                        if (!contactLong.PhoneNumbers.Any(e => e.FullNumber == viewModel.MobilePhone))
                        {
                            var phoneNumber = new PhoneNumber
                            {
                                Label = "Mobile",
                                CountryCode = countryCode,
                                AreaCode = areaCode,
                                LocalNumber = localNumber,
                                Extension = extension
                            };
                            contactLong.PhoneNumbers.Add(phoneNumber);
                        }

                        // The shipping address is appended only when no stored FullAddress equals
                        // its ToString() text.
                        if (!contactLong.PostAddresses.Any(e => e.FullAddress == viewModel.ShippingAddress.ToString()))
                        {
                            contactLong.PostAddresses.Add(viewModel.ShippingAddress);
                        }

                        // Adds the company link only when a company was resolved and the contact
                        // is not already linked to that company id.
                        if (businessEntity != Guid.Empty && !contactLong.BusinessEntities.Any(e => e.EntityType == EntityType.Company && e.Id == businessEntity))
                        {
                            contactLong.BusinessEntities.Add(new Object.Entity(EntityType.Company, businessEntity));
                        }
                        
                        _contactService.Update(contactLong);

                        // The update result is not inspected; the id of the contact found by email
                        // is returned.
                        return Json(contactEntity.Id);
                    }
                }

                // Reached when no contact matched the email. Builds a contact with the submitted
                // names, a single email, the mobile phone, the shipping address and all referral
                // keys. Its owner is a Contact entity whose id is the access key, and it starts
                // linked to one fixed Manager entity.
                var newContact = new ContactLong
                {
                    Contact = new Entity.Contact
                    {
                        FirstName = viewModel.FirstName,
                        LastName  = viewModel.LastName,
                        MiddleName = viewModel.MiddleName
                    },
                    EmailAddresses = new List<EmailAddress>
                    {
                        new EmailAddress
                        {
                            Email = viewModel.EmailAddress
                        }
                    },
                    PhoneNumbers = new List<PhoneNumber>
                    {
                        new PhoneNumber
                        {
                            Label = "Mobile",
                            CountryCode = countryCode,
                            AreaCode = areaCode,
                            LocalNumber = localNumber,
                            Extension = extension
                        }
                    },
                    PostAddresses = new List<PostAddress>
                    {
                        viewModel.ShippingAddress
                    },
                    Extension = new ContactExtension
                    {
                        Extensions =
                        {
                            ["ReferralPage"] = referralPage,
                            ["TrackingId"] = trackingId,
                            ["ocdl"] = referringUrlList1,
                            ["ocn"] = referringUrlList2,
                            ["ReferralPageBusinessLocation3"] = referringUrlList3,
                            ["sfvld"] = referringUrlList4,
                            ["sfvn"] = referringUrlList5,
                            ["ReferralPageBusinessLocation6"] = referringUrlList6,
                            ["ReferralPageBusinessLocation7"] = referringUrlList7,
                            ["fwl"] = referringUrlList8
                        },
                    },
                    OwnerEntity = new Object.Entity(EntityType.Contact, accessKey),
                    BusinessEntities = new List<Object.Entity>
                    {
                        new Object.Entity {EntityType = EntityType.Manager, Id = new Guid("759b4562-7b11-48b3-a5c2-f43bd70265c7")}
                    },
                };

                // 设置公司
                if (businessEntity != Guid.Empty)
                {
                    // The company follows the Manager entry, so a new contact has one or two
                    // business entities.
                    newContact.BusinessEntities.Add(new Object.Entity(EntityType.Company, businessEntity));
                }

                // 设置母亲出生日期
                if (parseDob)
                {
                    // Unlike the update path, a failed parse here leaves the key absent
                    // altogether.
                    newContact.Extension.Extensions["DOBOfMother"] = dob;
                }

                // 设置预产期
                if (parseDd)
                {
                    newContact.Extension.Extensions["DueDate"] = dd;
                }

                // The second Save argument is false, and the returned record supplies the new id
                // for the JSON response.
                var saved = _contactService.Save(newContact, false);
                return Json(saved.Contact.Id);
            }

            // Reached only when validation failed, so no header, phone, settings or database work
            // has run.
            return BadRequest(ModelState);
        }
    }
}

/*
 * Reads submitted entries from a form web API on a WordPress site and turns each new one into a
 * ContactLongExtension for import. Initialize must run first to supply the FormConfig.
 * LoadAllContact then fetches the form definition and builds a map from lower-cased field labels
 * to numeric field ids with GetFieldMapping. It pulls every entry since a start time with
 * GetEntryResponse and reads each value through GetValue using that map. Every request URL comes
 * from CreateUrl, which signs the route with an HMAC over the public key, route and expiry time,
 * while category paths are resolved through ICategoryService.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.ServerCluster.Server.Config;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using PELDEBEX.Utils.Common;
using Newtonsoft.Json.Linq;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class FormService : IFormService
    {
        /// <summary>
        /// Stays null until Initialize runs. LoadAllContact checks it, but GetForm,
        /// GetEntryResponse, GetEntries and CreateUrl read it without a check.
        /// </summary>
        private FormConfig formConfig;
        private readonly ILocalAppSettingsDao localAppSettingsDao;
        /// <summary>
        /// Used only by GetCategoryId, which walks a slash-separated category path one level at a
        /// time.
        /// </summary>
        private readonly ICategoryService categoryService;

        public FormService(ILocalAppSettingsDao localAppSettingsDao, ICategoryService categoryService)
        {
            this.localAppSettingsDao = localAppSettingsDao;
            this.categoryService = categoryService;
        }

        /// <summary>
        /// Stores the reference used by every later request. Calling it again replaces the
        /// configuration for all calls that follow.
        /// </summary>
        public void Initialize(FormConfig formConfig)
        {
            this.formConfig = formConfig;
        }

        /// <summary>
        /// Returns contacts for entries created since startTime whose numeric id is greater than
        /// lastEntryId and whose status field is not "yes". A caller can pass the highest EntryId
        /// already imported to get only newer entries.
        /// </summary>
        public IList<ContactLongExtension> LoadAllContact(DateTime startTime, int lastEntryId)
        {
            // Validation runs before any network call. Only Url, PublicKey and PrivateKey are
            // checked here; FormId, UserId and CategoryId are used as given.
            if (this.formConfig == null)
            {
                throw new ArgumentNullException(nameof(formConfig));
            }
            if (string.IsNullOrWhiteSpace(this.formConfig.Url))
            {
                throw new ArgumentOutOfRangeException(nameof(this.formConfig.Url), "required");
            }
            if (string.IsNullOrWhiteSpace(this.formConfig.PublicKey))
            {
                throw new ArgumentOutOfRangeException(nameof(this.formConfig.PublicKey), "required");
            }
            if (string.IsNullOrWhiteSpace(this.formConfig.PrivateKey))
            {
                throw new ArgumentOutOfRangeException(nameof(this.formConfig.PrivateKey), "required");
            }

            // The form definition has to come first, because GetFieldMapping needs its field ids
            // to translate labels into the keys that entries use.
            var formResponse = this.GetForm();
            var fieldMapping = this.GetFieldMapping(formResponse.Response);
            var entryResponse = this.GetEntryResponse(startTime);
            IList<ContactLongExtension> result = new List<ContactLongExtension>();
            // Read once and reused for every entry. When it is null, no extension values are
            // filled.
            IList<ContactMeta> list = ExtensionDaoFactory.ContactMetas;

            // The first two strings are raw keys of an entry and are read straight from the
            // response. The rest are admin labels passed to GetValue, which lower-cases them
            // before the mapping lookup.
            const string entryRetrievedDate = "date_created";
            const string entryId = "id";
            const string adminFirstName = "first_name";
            const string adminLastName = "last_name";
            const string adminEmail = "email_address";
            const string adminCompanyName = "company_name";
            const string adminStreet1 = "street_address";
            const string adminCity = "address_city";
            const string adminRegion = "address_state";
            const string adminZip = "address_zip";
            const string adminCountry = "address_country";
            const string adminPhoneNumber = "phone_number";
            const string adminMobileNumber = "mobile_number";
            const string adminReferredBy = "how_did_you_hear_about_us";
            // Used only through nameof(ip), to recognise the contact meta whose description is
            // "ip".
            const string ip = "ip";
            foreach (var response in entryResponse.Response.Entries)
            {
                // An entry with no id is skipped. A non-numeric id makes int.Parse throw a
                // FormatException, which ends the whole call. Example: with lastEntryId 40, entry
                // "41" is processed and entry "40" is skipped.
                response.TryGetValue(entryId, out var entryIdS);
                if (entryIdS != null && int.Parse(entryIdS) > lastEntryId)
                {
                    // If the ContactId field is missing or not a GUID, contactId stays Guid.Empty.
                    Guid.TryParse(GetValue(response, fieldMapping, "ContactId"), out Guid contactId);
                    // The configured UserId becomes the owner when the ContactOwnerId field is
                    // missing, is not a GUID, or names a user that UserOps cannot find.
                    if (!Guid.TryParse(GetValue(response, fieldMapping, "ContactOwnerId"), out Guid contactOwnerId) ||
                        Entity.UserOps.UserFromUserId(contactOwnerId) == null)
                    {
                        contactOwnerId = this.formConfig.UserId;
                    }

                    var prefix = GetValue(response, fieldMapping, "Prefix");
                    var firstName = GetValue(response, fieldMapping, adminFirstName);
                    var lastName = GetValue(response, fieldMapping, adminLastName);
                    var middleName = GetValue(response, fieldMapping, "MiddleName");
                    var jobTitle = GetValue(response, fieldMapping, "JobTitle");
                    var referredBy = GetValue(response, fieldMapping, adminReferredBy);
                    var homepage = GetValue(response, fieldMapping, "Homepage");
                    var email = GetValue(response, fieldMapping, adminEmail);
                    var companyName = GetValue(response, fieldMapping, adminCompanyName);
                    var street1 = GetValue(response, fieldMapping, adminStreet1);
                    var city = GetValue(response, fieldMapping, adminCity);
                    var state = GetValue(response, fieldMapping, adminRegion);
                    var zip = GetValue(response, fieldMapping, adminZip);
                    var country = GetValue(response, fieldMapping, adminCountry);
                    var countryCode = GetValue(response, fieldMapping, "CountryCode");
                    // A value such as "+44" becomes "44", so GetPhoneNumber compares plain digits.
                    countryCode = countryCode?.TrimStart('+');
                    var phoneNumber = GetValue(response, fieldMapping, adminPhoneNumber);
                    var mobileNumber = GetValue(response, fieldMapping, adminMobileNumber);
                    var numberOfUsers = GetValue(response, fieldMapping, "number_of_users");
                    var categoryPath = GetValue(response, fieldMapping, "ContactCategory");
                    var enquiryType = GetValue(response, fieldMapping, "EnquiryType");
                    var toolModel = GetValue(response, fieldMapping, "ToolModel");
                    var serialNumber = GetValue(response, fieldMapping, "SerialNumber");
                    var fileUrl = GetValue(response, fieldMapping, "FileUrl");
                    // The mapping always holds "status" pointing at the entry's own "status" key.
                    // Entries where that value equals "yes" produce no contact.
                    if (!StringUtils.EqualsInvariant(GetValue(response, fieldMapping, "status"), "yes"))
                    {
                        response.TryGetValue(entryRetrievedDate, out var entryRetrievedDateS);

                        response.TryGetValue("ua", out var uaString);
                        // Today is the fallback when the entry has no creation date. If the date
                        // is present but cannot be parsed, TryParse leaves enquiryTime at
                        // DateTime.MinValue.
                        var enquiryTime = DateTime.Today;
                        if (entryRetrievedDateS != null)
                        {
                            DateTime.TryParse(entryRetrievedDateS, out enquiryTime);
                        }
                        // The configured form category is always attached. The "how did you hear
                        // about us" answer is stored as the contact's Comment.
                        var item = new ContactLongExtension
                        {
                            Contact = new Entity.Contact
                            {
                                Id = contactId,
                                Prefix = prefix,
                                FirstName = firstName,
                                LastName = lastName,
                                MiddleName = middleName,
                                JobTitle = jobTitle,
                                Comment = referredBy,
                                Homepage = homepage,
                                OwnerId = contactOwnerId
                            },
                            CompanyName = companyName,
                            BusinessEntities = new List<Object.Entity>()
                            {
                                new Object.Entity(Object.EntityType.Category, formConfig.CategoryId)
                            },
                            OwnerEntity = new Object.Entity(Object.EntityType.User, contactOwnerId),
                            EntryId = int.Parse(entryIdS),
                            StartTime = enquiryTime,
                            Extension = new ContactExtension(),
                            EnquiryType = enquiryType?.Trim(),
                            ToolModel = toolModel?.Trim(),
                            ToolSerialNumber = serialNumber?.Trim(),
                            FileUrl = fileUrl?.Trim(),
                        };
                        // A second category is added only when the ContactCategory path resolves
                        // to a non-empty id. An empty or missing path returns Guid.Empty, so
                        // nothing is added.
                        var contactCategoryId = GetCategoryId(categoryPath);
                        if (contactCategoryId != Guid.Empty)
                        {
                            item.BusinessEntities.Add(new Object.Entity(Object.EntityType.Category, contactCategoryId));
                        }


                        // The number of users becomes the contact priority only when the setting
                        // is on and the text parses as a decimal. A null settings DAO counts as
                        // off.
                        if ((localAppSettingsDao?.SaveNumberOfUsersToContactPriority ?? false)
                            && decimal.TryParse(numberOfUsers, out var priority))
                        {
                            item.Contact.Priority = priority;
                        }

                        if (!string.IsNullOrWhiteSpace(email))
                        {
                            item.EmailAddress = new Property.EmailAddress
                            {
                                Label = "Work:",
                                IsDefault = true,
                                Email = email
                            };
                        }

                        // An address is created only if country, state, city or zip has text. A
                        // street on its own is not enough, although it is copied when an address
                        // is created.
                        if (!string.IsNullOrWhiteSpace(country) || !string.IsNullOrWhiteSpace(state) ||
                            !string.IsNullOrWhiteSpace(city) || !string.IsNullOrWhiteSpace(zip))
                        {
                            item.PostAddress = new Property.PostAddress
                            {
                                Label = "Work:",
                                IsDefault = true,
                                Street1 = street1,
                                City = city,
                                Region = state,
                                Zip = zip,
                                Country = country
                            };
                        }

                        // Phone and mobile share the same form country code. They differ only in
                        // label, which also decides IsSupportSMS.
                        if (!string.IsNullOrWhiteSpace(phoneNumber))
                        {
                            item.PhoneNumber = GetPhoneNumber(phoneNumber, countryCode);
                        }

                        if (!string.IsNullOrWhiteSpace(mobileNumber))
                        {
                            item.MobileNumber = GetPhoneNumber(mobileNumber, countryCode, label: "Mobile:");
                        }

                        // Each contact meta is filled from the form field whose admin label or
                        // consent label equals the meta's Description.
                        if (list != null)
                        {
                            foreach (var meta in list)
                            {
                                var description = meta.Description;
                                // The "ip" meta does not read a form field. It stores a user-agent
                                // summary built from the entry's "ua" value, for example
                                // "<agent>.<OS family>", and is left out when there is no "ua"
                                // value.
                                if (StringUtils.EqualsInvariant(description, nameof(ip)))
                                {
                                    if (uaString != null)
                                    {
                                        var ua = Parser.GetDefault().Parse(uaString);
                                        var value = $"{ua.UserAgent}.{ua.OS.Family}";
                                        item.Extension.Extensions.Add(meta.Name, value);
                                    }
                                }
                                else
                                {
                                    var value = GetValue(response, fieldMapping, description);
                                    if (!string.IsNullOrWhiteSpace(value))
                                    {
                                        // Values for all four date and time types are parsed as
                                        // DateTime. A value that does not parse is dropped without
                                        // error.
                                        if (meta.DataType == DataType.Date
                                            || meta.DataType == DataType.DateTime
                                            || meta.DataType == DataType.DateTimeOffset
                                            || meta.DataType == DataType.Time
                                            )
                                        {
                                            if (DateTime.TryParse(value, out var dataTime))
                                            {
                                                item.Extension.Extensions.Add(meta.Name, dataTime);
                                            }
                                        }
                                        else if (meta.DataType == DataType.MultiSelection)
                                        {
                                            // A multi-selection meta receives the single submitted
                                            // value wrapped in a one-item list.
                                            item.Extension.Extensions.Add(meta.Name, new List<string> { value });
                                        }
                                        else
                                        {
                                            item.Extension.Extensions.Add(meta.Name, value);
                                        }
                                    }
                                }
                            }
                        }

                        result.Add(item);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Splits the number with PhoneNumberUtil using "1" as the default country, then decides
        /// which country code to keep. The form's code wins when it is set and is not "1", or when
        /// parsing gave no country code. Example: a parsed "1" with form code "44" gives "44",
        /// while a parsed "44" with form code "1" keeps "44".
        /// </summary>
        public Property.PhoneNumber GetPhoneNumber(string phoneNumber, string countryCode, string label = "Work:")
        {
            var (item1, item2, item3, item4) = PhoneNumberUtil.Parse(phoneNumber, "1");
            var countryCodeValue = item1;
            var areaCode = item2;
            var localNumber = item3;
            var extension = item4;
            // && binds tighter than ||, so the condition reads (form code set and not "1") or
            // (parsed code blank).
            if ((!string.IsNullOrWhiteSpace(countryCode) && !StringUtils.EqualsInvariant(countryCode, "1") || string.IsNullOrWhiteSpace(countryCodeValue)))
            {
                countryCodeValue = countryCode;
            }
            return new Property.PhoneNumber()
            {
                Label = label,
                IsDefault = true,
                CountryCode = countryCodeValue,
                AreaCode = areaCode,
                LocalNumber = localNumber,
                Extension = extension,
                IsSupportSMS = PhoneNumberUtil.IsSupportSMS(label)
            };
        }

        /// <summary>
        /// Does two lookups: the lower-cased key gives a field id, and the field id gives the
        /// entry's value. It returns null when the label is unmapped or the entry lacks that field.
        /// Keys therefore match regardless of their casing.
        /// </summary>
        private string GetValue(IDictionary<string, string> response, IDictionary<string, string> fieldMapping, string key)
        {
            fieldMapping.TryGetValue(key.ToLowerInvariant(), out var fieldKey);
            if (fieldKey != null)
            {
                response.TryGetValue(fieldKey, out var value);
                return value;
            }

            return null;
        }

        /// <summary>
        /// Builds a dictionary from lower-cased label to field id for the fixed contact fields, the
        /// two consent fields and every contact meta. Labels that are not found are simply absent,
        /// so GetValue returns null for them.
        /// </summary>
        public IDictionary<string, string> GetFieldMapping(GravityForm gravityForm)
        {
            IDictionary<string, string> retval = new Dictionary<string, string>();
            // Entries carry status under the literal key "status", so it maps to itself rather
            // than to a field id.
            retval.Add("status", "status");
            // SingleOrDefault throws InvalidOperationException when more than one field matches,
            // so each admin label searched here must occur at most once in the form.
            var tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "Prefix"));
            if (tmp != null)
            {
                // The key is lower-cased to match GetValue's lookup. The id is formatted with "#"
                // so it matches the numeric keys that entries use, for example 3 becomes "3".
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "first_name"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "last_name"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "MiddleName"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "JobTitle"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "how_did_you_hear_about_us"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "Homepage"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "email_address"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "company_name"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "street_address"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "address_city"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "address_state"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "address_zip"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "address_country"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "CountryCode"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "phone_number"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "mobile_number"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }

            // ContactId and ContactOwnerId are found among consent-type fields by their visible
            // Label, not by AdminLabel.
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.Type, "consent") && StringUtils.EqualsInvariant(e.Label, "ContactId"));
            if (tmp != null)
            {
                retval.Add(tmp.Label.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.Type, "consent") && StringUtils.EqualsInvariant(e.Label, "ContactOwnerId"));
            if (tmp != null)
            {
                retval.Add(tmp.Label.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "ContactCategory"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "EnquiryType"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "ToolModel"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "SerialNumber"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, "FileUrl"));
            if (tmp != null)
            {
                retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
            }
            // Meta lookups first try the admin label and then a consent field's Label. The
            // ContainsKey guards let a meta reuse a label already mapped above without a
            // duplicate-key exception.
            IList<ContactMeta> list1 = ExtensionDaoFactory.ContactMetas;
            if (list1 != null)
            {
                foreach (var item in list1)
                {
                    tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, item.Description));
                    if (tmp != null)
                    {
                        if (!retval.ContainsKey(tmp.AdminLabel.ToLower()))
                        {
                            retval.Add(tmp.AdminLabel.ToLower(), tmp.Id.ToString("#"));
                        }
                    }
                    else
                    {
                        tmp = gravityForm.Fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.Type, "consent") && StringUtils.EqualsInvariant(e.Label, item.Description));
                        if (tmp != null)
                        {
                            if (!retval.ContainsKey(tmp.Label.ToLower()))
                            {
                                retval.Add(tmp.Label.ToLower(), tmp.Id.ToString("#"));
                            }
                        }
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Fetches the form definition, including its Fields, through a freshly signed URL.
        /// </summary>
        public GravityFormResponse GetForm()
        {
            return FormUtils.Get<GravityFormResponse>(CreateUrl());
        }

        /// <summary>
        /// Get Form entries from
        /// start time
        /// </summary>
        public GravityFormEntryResponse GetEntryResponse(DateTime startTime)
        {
            // Requests the first page of 100 entries created since startTime, then fetches the
            // remaining pages by offset and appends them to the first result.
            var pageSize = 100;
            // startTime is written in the invariant culture, so the filter text does not depend on
            // the machine's culture settings.
            var sorting = $"&search={{\"start_date\": \"{startTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}\"}}";
            var result = FormUtils.Get<GravityFormEntryResponse>(CreateUrl("entries") +
                sorting + $"&paging[page_size]={pageSize}");
            // Counts the entries left after the first page. Example: with a total of 250, total
            // starts at 150. The loop fetches offset 100 (leaving 50) and offset 200 (leaving
            // -50), then stops after three requests in all.
            var total = int.Parse(result.Response.Total_Count) - pageSize;
            var offset = 0;
            while (total > 0)
            {
                total -= pageSize;
                offset += pageSize;
                var paging = $"&paging[page_size]={pageSize}&paging[offset]={offset}";
                var responseNext = FormUtils.Get<GravityFormEntryResponse>(CreateUrl("entries") + sorting + paging);
                foreach (var entryNext in responseNext.Response.Entries)
                {
                    // Every later page goes into the first response's Entries, so the returned
                    // object holds all pages while its Total_Count is unchanged.
                    result.Response.Entries.Add(entryNext);
                }
            }

            return result;
        }


        /// <summary>
        /// Returns the total entry count for the form from raw JSON, or -1 when the response status
        /// is not 200.
        /// </summary>
        public int GetEntries()
        {
            JToken response = JObject.Parse(FormUtils.Get(CreateUrl("entries")
                + $"&_labels=1"));
            var success = response["status"].Value<int>() == 200;
            if (!success)
            {
                return -1;
            }
            response = response.SelectToken("response");
            return response["total_count"].Value<int>();
        }

        /// <summary>
        /// Walks the path from the root category. Each segment is looked up under the id found for
        /// the previous one, and the last id is returned. Example: "Sales/EMEA" looks up "Sales"
        /// under the root, then "EMEA" under that result. Empty segments from doubled or leading
        /// slashes are removed.
        /// </summary>
        private Guid GetCategoryId(string categoryPath)
        {
            if (string.IsNullOrWhiteSpace(categoryPath))
            {
                return Guid.Empty;
            }

            var paths = categoryPath.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            var parentId = Entity.Constants.RootCategoryId;
            Guid categoryId = Guid.Empty;
            foreach (var path in paths)
            {
                categoryId = categoryService.FindCategoryId(path, parentId);
                parentId = categoryId;
            }

            return categoryId;
        }

        /// <summary>
        /// An empty resource gives the route "forms/{FormId}", and "entries" gives
        /// "entries/forms/{FormId}". The same route string goes into both the signature and the
        /// gf_api_route parameter, so the two must stay identical.
        /// </summary>
        private string CreateUrl(string resource = "")
        {
            // The signature expires ten minutes after it is created, given as whole seconds since
            // the Unix epoch.
            var time = AddTimesTampMinutes(TimeSpan.FromMinutes(10));
            resource = string.IsNullOrWhiteSpace(resource) ? $"forms/{formConfig.FormId}" : $"{resource}/forms/{formConfig.FormId}";
            // The signed text is "publicKey:route:expires", keyed with the private key.
            var signature_string = $"{formConfig.PublicKey}:{resource}:{time}";
            string hashed_bytes = HashHmac(signature_string, formConfig.PrivateKey);
            // The callers append further parameters with "&", which relies on the query string
            // begun here.
            var url = formConfig.Url +
                $"/index.php?gf_api_route={resource}&api_key={formConfig.PublicKey}" +
                $"&signature={hashed_bytes}&expires={time}";
            return url;
        }

        #region signature

        /// <summary>
        /// Base64 output can contain '+', '/' and '=', so it is URL-encoded before it goes into the
        /// query string.
        /// </summary>
        private static string Base64Encode(byte[] plainTextBytes)
        {
            return WebUtility.UrlEncode(Convert.ToBase64String(plainTextBytes));
        }

        /// <summary>
        /// Computes HMAC-SHA1 over the ASCII bytes of message and secret. ASCIIEncoding turns any
        /// character outside ASCII into '?' before hashing.
        /// </summary>
        private static string HashHmac(string message, string secret)
        {
            var encoding = new ASCIIEncoding();
            byte[] keyByte = encoding.GetBytes(secret);
            byte[] messageBytes = encoding.GetBytes(message);
            using (HMACSHA1 hmacsha1 = new HMACSHA1(keyByte))
            {
                byte[] hashmessage = hmacsha1.ComputeHash(messageBytes);
                return Base64Encode(hashmessage);
            }
        }

        /// <summary>
        /// Adds the offset to the current UTC time and returns the seconds since the Unix epoch,
        /// truncated to an int. Example: a ten-minute span adds 600 seconds to the current value.
        /// </summary>
        private static int AddTimesTampMinutes(TimeSpan timeSpan)
        {
            var a = DateTime.UtcNow.Add(timeSpan) - new DateTime(1970, 1, 1);
            return (int)a.TotalSeconds;
        }

        #endregion
    }
}

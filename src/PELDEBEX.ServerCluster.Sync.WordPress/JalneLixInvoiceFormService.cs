/*
 * Turns entries from a form REST endpoint under /wp-json/ into JalneLixPayInvoice objects.
 * LoadAllInvoices first fetches the form definition and builds a map from admin labels to the
 * input ids that hold their values. It then fetches every entry updated since a start time, page
 * by page, and reads each needed field through that map. Every request URL is signed in buildUrl
 * with an HMAC-SHA1 over the public key, the route and an expiry time, keyed by the private key.
 * Contacts are matched by email address through the "WordPress" database access.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Server;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixInvoiceFormService : IJalneLixInvoiceFormService
    {
        /// <summary>
        /// Throws when formConfig is null or its Url, PublicKey or PrivateKey is blank. Only
        /// entries whose Checkboxes field holds "Import JalneLix Form" are returned.
        /// </summary>
        public IList<JalneLixPayInvoice> LoadAllInvoices(FormConfig formConfig, DateTime startTime)
        {
            if (formConfig == null)
            {
                throw new ArgumentNullException(nameof(formConfig));
            }
            if (string.IsNullOrWhiteSpace(formConfig.Url))
            {
                throw new ArgumentOutOfRangeException(nameof(formConfig.Url), nameof(formConfig));
            }

            if (string.IsNullOrWhiteSpace(formConfig.PublicKey))
            {
                throw new ArgumentOutOfRangeException(nameof(formConfig.PublicKey), nameof(formConfig));
            }

            if (string.IsNullOrWhiteSpace(formConfig.PrivateKey))
            {
                throw new ArgumentOutOfRangeException(nameof(formConfig.PrivateKey), nameof(formConfig));
            }

            // The map is rebuilt on every call, so input ids always follow the current form
            // definition. A label missing from the form is absent from the map, and GetValue then
            // returns null for it.
            var formResponse = GetForm(formConfig);
            var fieldNameMapping = GetFieldMapping(formResponse.Response);
            
            var entryResponse = GetEntryResponse(formConfig, startTime);
            IList<JalneLixPayInvoice> invoices = new List<JalneLixPayInvoice>();
            foreach (var entry in entryResponse.Response.Entries)
            {
                // A form without a "Checkboxes" field skips every entry, because GetValues then
                // returns an empty list.
                if (GetValues(entry, fieldNameMapping, "Checkboxes").ContainsInvariant("Import JalneLix Form", true))
                {
                    entry.TryGetValue("id", out var entryIdStr);
                    // A missing or non-numeric id leaves entryId at 0, and that 0 is what the sync
                    // loop records if saving the invoice fails.
                    int.TryParse(entryIdStr, out var entryId);


                    var invoiceNumberStr = GetValue(entry, fieldNameMapping, "Invoice Number");
                    var emailAddress = GetValue(entry, fieldNameMapping, "Email Address");
                    var dateStr = GetValue(entry, fieldNameMapping, "Payment Date");
                    var taxStr = GetValue(entry, fieldNameMapping, "Tax Total");
                    var totalStr = GetValue(entry, fieldNameMapping, "Total");
                    var currencyStr = GetValue(entry, fieldNameMapping, "Currency");
                    var isRecurrenceStr = GetValue(entry, fieldNameMapping, "Is Recurrence");
                    var invoiceType = GetValue(entry, fieldNameMapping, "Invoice Type");
                    
                    // Guid.Empty when the email is blank or no contact matches it.
                    var contactId = FindContactId(emailAddress);

                    // An absent or unparsable date stays at DateTime.MinValue. No format provider
                    // is passed, so parsing uses the current culture.
                    DateTime date = DateTime.MinValue;
                    if (dateStr != null)
                    {
                        DateTime.TryParse(dateStr, out date);
                    }
                    // "date_updated" is read straight from the entry's own keys, not through the
                    // field map. It is the same key that GetEntryResponse filters and sorts on.
                    entry.TryGetValue("date_updated", out var dateModifiedStr);
                    DateTime dateModified = DateTime.MinValue;
                    if (dateModifiedStr != null)
                    {
                        DateTime.TryParse(dateModifiedStr, out dateModified);
                    }
                    // Only leading dollar signs are stripped, so "$12.50" parses to 12.50. A value
                    // that still fails to parse, such as "USD 12", becomes 0.
                    decimal.TryParse(totalStr?.TrimStart('$'), out var total);
                    decimal.TryParse(taxStr?.TrimStart('$'), out var tax);

                    // SiteName is prefixed verbatim: SiteName "A " and number "1001" give "A
                    // 1001". IsRecurrence is true for any value that EqualsInvariant does not
                    // match to "NO".
                    JalneLixPayInvoice invoice = new JalneLixPayInvoice
                    {
                        EntryId = entryId,
                        ContactId = contactId,
                        InvoiceType = invoiceType,
                        EmailAddress = emailAddress,
                        InvoiceNumber = formConfig.SiteName + invoiceNumberStr,
                        Date = date,
                        ModifiedOn = dateModified,
                        Tax = tax,
                        Total = total,
                        Currency = currencyStr,
                        IsRecurrence = !StringUtils.EqualsInvariant(isRecurrenceStr, "NO")
                    };
                    invoices.Add(invoice);
                }
            }
            return invoices;
        }

        private Guid FindContactId(string emailAddress)
        {
            if (string.IsNullOrWhiteSpace(emailAddress))
            {
                return Guid.Empty;
            }
            // Both lookups below use this fixed account id, and the email is trimmed before
            // matching.
            Guid accountId = new Guid("680B7775-48AC-4DDF-8C4E-45FF9D45DF38");
            using (var db = Access.NewAccess("WordPress"))
            {
                IList<Object.Entity> entities = EmailAddressOps.LoadAllEntitiesByEmailAddress(
                    db: db,
                    accountId: accountId,
                    emailAddress: emailAddress.Trim());
                
                // Shared entities are searched only when the direct lookup returns no contact. The
                // result is the first contact id in list order, or Guid.Empty from FirstOrDefault
                // when neither lookup finds one.
                if (entities.All(e => e.EntityType != EntityType.Contact))
                {
                    entities = EmailAddressOps.LoadAllSharedEntitiesByEmailAddress(
                        db: db,
                        accountId: accountId,
                        emailAddress: emailAddress.Trim());
                }
                
                return entities
                    .Where(e => e.EntityType == EntityType.Contact)
                    .Select(e => e.Id)
                    .FirstOrDefault();
            }
        }

        private string GetValue(IDictionary<string, string> entry, IDictionary<string, IList<string>> nameMapping, string adminField)
        {
            var values = GetValues(entry, nameMapping, adminField);
            // Returns the first non-blank value in input order, or null. The null checks in
            // LoadAllInvoices rely on this.
            return values.Count <= 0 ? null : values[0];
        }

        private IList<string> GetValues(IDictionary<string, string> entry, IDictionary<string, IList<string>> nameMapping, string adminField)
        {
            IList<string> values = new List<string>();
            // The map uses OrdinalIgnoreCase, so the lowercasing does not change which key
            // matches. Entry keys, by contrast, are looked up exactly as the input ids that
            // MapField produced.
            if (nameMapping.TryGetValue(adminField.ToLowerInvariant(), out var fields))
            {
                foreach (var field in fields)
                {
                    if (entry.TryGetValue(field, out var val) && !string.IsNullOrWhiteSpace(val))
                    {
                        values.Add(val);
                    }
                }
            }
            return values;
        }

        public IDictionary<string, IList<string>> GetFieldMapping(GravityForm gravityForm)
        {
            IDictionary<string, IList<string>> fieldMapping = new Dictionary<string, IList<string>>(StringComparer.OrdinalIgnoreCase);
            // "entryid" maps to itself, so asking for that label reads an entry key literally
            // named "entryid".
            fieldMapping.Add("entryid", new List<string>{"entryid"});
            MapField(fieldMapping, gravityForm.Fields, "Is Recurrence");
            MapField(fieldMapping, gravityForm.Fields, "Invoice Type");
            MapField(fieldMapping, gravityForm.Fields, "Invoice Number");
            MapField(fieldMapping, gravityForm.Fields, "Email Address");
            MapField(fieldMapping, gravityForm.Fields, "Payment Date");
            MapField(fieldMapping, gravityForm.Fields, "Tax Total");
            MapField(fieldMapping, gravityForm.Fields, "Total");
            MapField(fieldMapping, gravityForm.Fields, "Currency");
            MapField(fieldMapping, gravityForm.Fields, "Checkboxes");
            return fieldMapping;
        }

        private void MapField(IDictionary<string, IList<string>> nameMapping, IList<GravityField> fields, string adminLabel)
        {
            // SingleOrDefault throws when two form fields share an admin label, and that makes
            // LoadAllInvoices fail for the whole form.
            var field = fields.SingleOrDefault(e => StringUtils.EqualsInvariant(e.AdminLabel, adminLabel));
            if (field != null)
            {
                // A field without inputs is read from its own id, so 8 becomes "8". A field with
                // inputs is read from each input id, so 5.1 and 5.2 become "5.1" and "5.2", with
                // "0.##" dropping trailing zeros.
                if (field.Inputs == null || field.Inputs.Count == 0)
                {
                    nameMapping.Add(field.AdminLabel, new List<string> { field.Id.ToString("0") });
                }
                else
                {
                    var inputValues = field.Inputs.Select(e => e.Id.ToString("0.##")).ToList();
                    nameMapping.Add(field.AdminLabel, inputValues);
                }
            }
        }
        
        public GravityFormResponse GetForm(FormConfig formConfig)
        {
            string url = buildUrl(formConfig);

            return FormUtils.Get<GravityFormResponse>(url);
        }
        
        public GravityFormEntryResponse GetEntryResponse(FormConfig formConfig, DateTime startTime)
        {
            const int pageSize = 100;
            // The start time is formatted with the invariant culture and then URL-encoded. Filter
            // 0 keeps entries whose date_updated is at or after it. Filter 1 drops entries whose
            // field 8 equals "$" (%24 and %3D encode "$" and "="). Results come newest first.
            var startTimeStr = WebUtility.UrlEncode(startTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            var url = $"{buildUrl(formConfig, "entries")}&field_filters[0][key]=date_updated&field_filters[0][value]={startTimeStr}"
                + "&field_filters[0][operator]=>=&field_filters[1][key]=8&field_filters[1][value]=%24&field_filters[1][operator]=!%3D&order=desc&orderby=date_updated"
                + $"&paging[page_size]={pageSize}";
            var response = FormUtils.Get<GravityFormEntryResponse>(url);
            // Counts what is left after the first page. For Total_Count 250: 150 remains, the loop
            // fetches page 2 (50 left), then page 3 (-50), then stops. int.Parse throws if the
            // count is not numeric.
            var totalCount = int.Parse(response.Response.Total_Count) - pageSize;
            var pageNumber = 1;
            while (totalCount > 0)
            {
                totalCount -= pageSize;
                pageNumber += 1;
                var url2 = $"{buildUrl(formConfig, "entries")}&field_filters[0][key]=date_updated&field_filters[0][value]={startTimeStr}"
                    + "&field_filters[0][operator]=>=&field_filters[1][key]=8&field_filters[1][value]=%24&field_filters[1][operator]=!%3D&order=desc&orderby=date_updated"
                    + $"&paging[page_size]={pageSize}&paging[current_page]={pageNumber}";
                var response2 = FormUtils.Get<GravityFormEntryResponse>(url2);
                foreach (var entry in response2.Response.Entries)
                {
                    // Later pages are appended to the first response's list, so the returned
                    // object carries every entry.
                    response.Response.Entries.Add(entry);
                }
            }

            return response;
        }

        private string buildUrl(FormConfig config, string additional = "")
        {
//             expires
//             The expiration includes:
//
//             - The current epoch timestamp with seconds resolution e.g. time() in PHP and
//             - The amount of seconds before this URL expires e.g. 3600 for one hour.
//
//             In combination: time() + 3600 for an URL that expires in an hour (based on the time on your server).

            int expires = DateTimeToUnixSeconds(new TimeSpan(0, 10, 0));
            
            // FormId 23 gives "forms/23" or, with "entries", "forms/23/entries". The same route is
            // used both in the signed string and in the path.
            additional = string.IsNullOrWhiteSpace(additional) ? $"forms/{config.FormId}" : $"forms/{config.FormId}/{additional}";
            // For key K and expiry E the signed text is "K:forms/23/entries:E". Query parameters
            // that GetEntryResponse appends later are not part of it.
            var signature = GetSignatureHash($"{config.PublicKey}:{additional}:{expires}", config.PrivateKey);
            // The api_key, signature and expires values let the endpoint check the HMAC against
            // the route.
            return config.Url + "/wp-json/" + additional + "?api_key=" + config.PublicKey + $"&signature={signature}&expires={expires}";
        }

        private static string ToBase64String(byte[] array)
        {
            // URL-encodes the Base64 text so that '+', '/' and '=' survive inside the query
            // string.
            return WebUtility.UrlEncode(Convert.ToBase64String(array));
        }
 
        private static string GetSignatureHash(string toSign, string privateKey)
        {
            // Both the key and the message are ASCII-encoded, so any non-ASCII character turns
            // into '?' before hashing.
            using (var hasher = new HMACSHA1(Encoding.ASCII.GetBytes(privateKey)))
            {
                return ToBase64String(hasher.ComputeHash(Encoding.ASCII.GetBytes(toSign)));
            }
        }
 
        private static int DateTimeToUnixSeconds(TimeSpan offset)
        {
            // Seconds since the Unix epoch for UtcNow plus the offset. With the ten-minute offset
            // that buildUrl passes, the signed URL expires ten minutes after it is built.
            var unixTimestamp = (DateTime.UtcNow.Add(offset) - new DateTime(1970, 1, 1, 0, 0, 0));
            return (int)unixTimestamp.TotalSeconds;
        }
    }
}

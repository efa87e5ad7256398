/*
 * Holds the settings for calling a WordPress site's Gravity Forms REST API: the site's base URL, a
 * site name, a public key, a private key stored only in encrypted form, and the numeric ids of the
 * forms used for each kind of record and for each link between two kinds. Url joins BaseUrl to a
 * fixed route, and PrivateKey encrypts on set and decrypts on get, so JSON carries only
 * EncryptedPrivateKey. Value equality compares the URL, site name, both keys and the form ids, and
 * the hash code mixes a subset of those same members, so configs that compare equal also hash
 * alike.
 */
using System;
using Newtonsoft;
using Newtonsoft.Json;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Every property has a public setter, so an instance is filled in field by field, typically by
    /// Json.NET, and can change after it has been compared or hashed.
    /// </summary>
    [Serializable]
    public class WordPressConfig : IEquatable<WordPressConfig>
    {
        /// <summary>
        /// Used exactly as given: a trailing slash here produces a doubled slash in Url, and a null
        /// value makes Url equal to the bare route, since C# concatenation treats null as empty.
        /// </summary>
        public string BaseUrl { get; set; }

        /// <summary>
        /// Excluded from JSON because it is rebuilt from BaseUrl on every read; for a base of site
        /// root it yields site root followed by /wp-json/gf/v2.
        /// </summary>
        [JsonIgnore]
        public string Url => BaseUrl + GravitySuffix;

        /// <summary>
        /// Has no JsonIgnore, so Json.NET writes it out, but with no setter it is never read back,
        /// and the route always stays this constant.
        /// </summary>
        public string GravitySuffix => "/wp-json/gf/v2";

        public string SiteName { get; set; }

        /// <summary>
        /// Kept and compared as plain text, unlike the private key, which only ever exists here in
        /// encrypted form.
        /// </summary>
        public string PublicKey { get; set; }

        /// <summary>
        /// A view over EncryptedPrivateKey with no backing field of its own; JsonIgnore keeps the
        /// plain value out of serialized output, and every read decrypts again, including each call
        /// from Equals and GetHashCode.
        /// </summary>
        [JsonIgnore]
        public string PrivateKey
        {
            get
            {
                // A null, empty or whitespace-only stored value short-circuits to an empty string,
                // so DecryptRegistry is never handed blank input and callers never see null.
                if (string.IsNullOrWhiteSpace(EncryptedPrivateKey))
                    return "";

                return Encryption.DecryptRegistry(EncryptedPrivateKey);
            }
            set
            {
                // Blank input, including null, clears the stored value to an empty string instead
                // of encrypting it, which pairs with the getter's blank check so that clearing and
                // reading back both give an empty string.
                if (string.IsNullOrWhiteSpace(value))
                {
                    EncryptedPrivateKey = "";
                    return;
                }

                // Whatever EncryptRegistry returns is what gets serialized and later handed back
                // to DecryptRegistry by the getter.
                EncryptedPrivateKey = Encryption.EncryptRegistry(value);
            }
        }

        /// <summary>
        /// The only persisted form of the private key; assigning it directly bypasses encryption,
        /// so it should only receive output of the PrivateKey setter or a value loaded from JSON.
        /// </summary>
        public string EncryptedPrivateKey { get; set; }

        /// <summary>
        /// Each FormId property holds the numeric id of one form on the site; as an int it is zero
        /// until set, including when the JSON omits it.
        /// </summary>
        public int CategoryFormId { get; set; }

        public int CompanyFormId { get; set; }

        public int ContactFormId { get; set; }

        public int ProjectFormId { get; set; }

        public int ContactCustomFieldFormId { get; set; }

        public int CompanyCustomFieldFormId { get; set; }

        public int ProjectCustomFieldFormId { get; set; }

        public int TaskCustomFieldFormId { get; set; }

        public int OpportunityCustomFieldFormId { get; set; }

        public int CalendarFormId { get; set; }

        public int CalendarToCompanyFormId { get; set; }

        public int CalendarToContactFormId { get; set; }

        public int CalendarToProjectFormId { get; set; }
        
        public int UserFormId { get; set; }

        public int WaybillFormId { get; set; }

        public int TicketFormId { get; set; }

        public int NoteFormId { get; set; }
        
        public int TaskFormId { get; set; }

        public int OpportunityFormId { get; set; }

        public int InvoiceFormId { get; set; }

        public int EstimateFormId { get; set; }

        public int ManualPaymentFormId { get; set; }

        public int DiscountFormId { get; set; }

        public int TaxesFormId { get; set; }

        public int ContactToCategoryFormId { get; set; }

        public int NoteToContactFormId { get; set; }

        public int NoteToCompanyFormId { get; set; }

        public int NoteToProjectFormId { get; set; }

        public int NoteToCategoryFormId { get; set; }

        public int CompanyToCategoryFormId { get; set; }

        public int ProjectToCategoryFormId { get; set; }

        public int CompanyToProjectFormId { get; set; }

        public int ContactToCompanyFormId { get; set; }

        public int ContactToProjectFormId { get; set; }

        public int TicketToContactFormId { get; set; }

        public int TicketToCompanyFormId { get; set; }

        public int InvoiceToCompanyFormId { get; set; }

        public int InvoiceToContactFormId { get; set; }

        public int WaybillToCompanyFormId { get; set; }

        public int WaybillToContactFormId { get; set; }

        public int TaskToCompanyFormId { get; set; }

        public int TaskToContactFormId { get; set; }

        public int TaskToProjectFormId { get; set; }

        public int OpportunityToCompanyFormId { get; set; }

        public int OpportunityToContactFormId { get; set; }

        public int OpportunityToProjectFormId { get; set; }

        public int OpportunityToTaskFormId { get; set; }

        public int OpportunityToNoteFormId { get; set; }

        public int ProductFormId { get; set; }

        public int InvoicePaymentFormId { get; set; }

        public int NoteTypeFormId { get; set; }

        public int OpportunityTypeFormId { get; set; }

        public int OpportunityStageFormId { get; set; }

        public int TaskPriorityFormId { get; set; }

        public int TaskStatusFormId { get; set; }

        public int TaskTypeFormId { get; set; }

        public int ProjectTypeFormId { get; set; }

        public int ProjectStatusFormId { get; set; }

        public int ProjectPriorityFormId { get; set; }

        public int InvoiceStatusFormId { get; set; }

        public int InvoiceTermFormId { get; set; }

        public int InvoicePaymentMethodFormId { get; set; }

        public int TaxFormId { get; set; }

        public int CurrencyFormId { get; set; }

        public int InvoiceDiscountFormId { get; set; }

        public int WaybillDiscountFormId { get; set; }

        public int TicketCategoryFormId { get; set; }

        public int TicketStatusFormId { get; set; }

        public int WaybillServiceTypeFormId { get; set; }

        public int WaybillPackageTypeFormId { get; set; }

        public int WaybillStatusFormId { get; set; }

        /// <summary>
        /// Compares member by member with short-circuit &amp;&amp;, so the first mismatch ends the
        /// check; the private key is compared after decryption, not as stored cipher text, and the
        /// runtime type of other is not checked here.
        /// </summary>
        public bool Equals(WordPressConfig other)
        {
            // Same instance is equal at once, skipping both decryptions of the private key.
            if (ReferenceEquals(other, this)) return true;
            // Placed before any member access so a null argument returns false instead of
            // throwing.
            if (ReferenceEquals(other, null)) return false;
            // String members use ordinal, case-sensitive equality, so base URLs differing only by
            // letter case or a trailing slash count as different configs.
            return 
                BaseUrl == other.BaseUrl &&
                SiteName == other.SiteName &&
                PublicKey == other.PublicKey &&
                PrivateKey == other.PrivateKey &&
                CategoryFormId == other.CategoryFormId &&
                CompanyFormId == other.CompanyFormId &&
                ContactFormId == other.ContactFormId &&
                ContactCustomFieldFormId == other.ContactCustomFieldFormId && 
                CompanyCustomFieldFormId == other.CompanyCustomFieldFormId && 
                ProjectCustomFieldFormId == other.ProjectCustomFieldFormId && 
                TaskCustomFieldFormId == other.TaskCustomFieldFormId && 
                OpportunityCustomFieldFormId == other.OpportunityCustomFieldFormId && 
                CalendarFormId == other.CalendarFormId && 
                CalendarToCompanyFormId == other.CalendarToCompanyFormId && 
                CalendarToContactFormId == other.CalendarToContactFormId && 
                CalendarToProjectFormId == other.CalendarToProjectFormId && 
                UserFormId == other.UserFormId && 
                WaybillFormId == other.WaybillFormId && 
                TicketFormId == other.TicketFormId && 
                NoteFormId == other.NoteFormId && 
                InvoiceFormId == other.InvoiceFormId && 
                ProjectFormId == other.ProjectFormId && 
                ContactToCategoryFormId == other.ContactToCategoryFormId && 
                CompanyToCategoryFormId == other.CompanyToCategoryFormId && 
                ContactToCompanyFormId == other.ContactToCompanyFormId && 
                ContactToProjectFormId == other.ContactToProjectFormId && 
                CompanyToProjectFormId == other.CompanyToProjectFormId && 
                TicketToContactFormId == other.TicketToContactFormId && 
                TicketToCompanyFormId == other.TicketToCompanyFormId && 
                InvoiceToCompanyFormId == other.InvoiceToCompanyFormId && 
                InvoiceToContactFormId == other.InvoiceToContactFormId && 
                ProjectToCategoryFormId == other.ProjectToCategoryFormId && 
                NoteToContactFormId == other.NoteToContactFormId && 
                NoteToCompanyFormId == other.NoteToCompanyFormId &&
                NoteToProjectFormId == other.NoteToProjectFormId &&
                NoteToCategoryFormId == other.NoteToCategoryFormId && 
                WaybillToCompanyFormId == other.WaybillToCompanyFormId && 
                WaybillToContactFormId == other.WaybillToContactFormId && 
                TaskFormId == other.TaskFormId && 
                TaskToCompanyFormId == other.TaskToCompanyFormId && 
                TaskToContactFormId == other.TaskToContactFormId && 
                TaskToProjectFormId == other.TaskToProjectFormId && 
                OpportunityFormId == other.OpportunityFormId && 
                OpportunityToCompanyFormId == other.OpportunityToCompanyFormId && 
                OpportunityToContactFormId == other.OpportunityToContactFormId &&
                OpportunityToContactFormId == other.OpportunityToContactFormId && 
                OpportunityToProjectFormId == other.OpportunityToProjectFormId && 
                OpportunityToTaskFormId == other.OpportunityToTaskFormId && 
                OpportunityToNoteFormId == other.OpportunityToNoteFormId && 
                ProductFormId == other.ProductFormId && 
                InvoicePaymentFormId == other.InvoicePaymentFormId  && 
                NoteTypeFormId == other.NoteTypeFormId && 
                OpportunityStageFormId == other.OpportunityStageFormId  && 
                OpportunityTypeFormId == other.OpportunityTypeFormId && 
                TaskStatusFormId == other.TaskStatusFormId && 
                TaskPriorityFormId == other.TaskPriorityFormId && 
                TaskTypeFormId == other.TaskTypeFormId && 
                ProjectTypeFormId == other.ProjectTypeFormId && 
                ProjectStatusFormId == other.ProjectStatusFormId && 
                ProjectPriorityFormId == other.ProjectPriorityFormId && 
                InvoiceStatusFormId == other.InvoiceStatusFormId && 
                InvoiceTermFormId == other.InvoiceTermFormId && 
                InvoicePaymentMethodFormId == other.InvoicePaymentMethodFormId && 
                TaxFormId == other.TaxFormId && 
                CurrencyFormId == other.CurrencyFormId && 
                InvoiceDiscountFormId == other.InvoiceDiscountFormId && 
                WaybillDiscountFormId == other.WaybillDiscountFormId && 
                TicketCategoryFormId == other.TicketCategoryFormId && 
                TicketStatusFormId == other.TicketStatusFormId && 
                WaybillPackageTypeFormId == other.WaybillPackageTypeFormId && 
                WaybillServiceTypeFormId == other.WaybillServiceTypeFormId && 
                WaybillStatusFormId == other.WaybillStatusFormId &&
                EstimateFormId == other.EstimateFormId &&
                ManualPaymentFormId == other.ManualPaymentFormId &&
                DiscountFormId == other.DiscountFormId &&
                TaxesFormId == other.TaxesFormId;

        }

        /// <summary>
        /// Entry point for object-typed comparisons, used by collections and by the mixed-type
        /// operators below, which hand their object operand to this overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            // Requires the exact same runtime type, so an instance of a derived class never equals
            // a plain WordPressConfig even when every shared member matches.
            if (obj.GetType() != GetType()) return false;
            // The cast cannot fail here because the type check above has passed.
            var other = (WordPressConfig)obj;
            return Equals(other);
        }

        /// <summary>
        /// Chosen when both operands are statically WordPressConfig, including a comparison against
        /// a null literal, because this overload is more specific than the object-typed ones.
        /// </summary>
        public static bool operator ==(WordPressConfig obj1, WordPressConfig obj2) 
        {
            // Catches both null and same instance, so null == null is true without calling Equals.
            if (ReferenceEquals(obj1, obj2))
                return true;
            
            // Exactly one side is null at this point, since the both-null case returned above, so
            // the result is false.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            
            // Calls the typed Equals, so no runtime type check is made for this pair of operands.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Defined as the negation of the operator above, so the two can never disagree.
        /// </summary>
        public static bool operator !=(WordPressConfig obj1, WordPressConfig obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets a WordPressConfig be compared with any object; after the same null handling as the
        /// typed operator, the object operand reaches Equals(object), where a different runtime
        /// type gives false.
        /// </summary>
        public static bool operator ==(WordPressConfig obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            
            // Routes through Equals(object), which applies the exact-type check before any member
            // is compared.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Negates the mixed operator above, so it shares its null and type rules.
        /// </summary>
        public static bool operator !=(WordPressConfig obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirror of the mixed operator above with the operands swapped, giving the same result
        /// whichever side the object is on.
        /// </summary>
        public static bool operator ==(object obj1, WordPressConfig obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            
            // Calls Equals on obj2 because obj1 may be of any type; this keeps the type check and
            // the comparison on the WordPressConfig side.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Negates the operator above, so it shares its null and type rules.
        /// </summary>
        public static bool operator !=(object obj1, WordPressConfig obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixes BaseUrl, PublicKey, the decrypted private key and many of the form ids; SiteName
        /// is left out, which keeps the hash consistent with Equals since equal configs still hash
        /// alike, but any member change after an instance is stored in a hash-based collection
        /// shifts its hash.
        /// </summary>
        public override int GetHashCode()
        {
            // With this many steps the multiplications overflow int quickly; unchecked makes them
            // wrap around rather than throw when the project compiles with overflow checking.
            unchecked
            {
                // EquatableUtils.GetObjectHashCode produces the hash for reference-typed members,
                // and its result is the seed that every later step folds into.
                var hashCode = EquatableUtils.GetObjectHashCode(BaseUrl);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(PublicKey);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(PrivateKey);
                // Each step multiplies by 397 and XORs in the next member; an int hashes to its
                // own value, so with a running hash of 2 and CategoryFormId 5 this gives 2 × 397 =
                // 794, then 794 XOR 5 = 799.
                hashCode = (hashCode * 397) ^ CategoryFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ CompanyFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ProjectFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactCustomFieldFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ CompanyCustomFieldFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ProjectCustomFieldFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TaskCustomFieldFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ OpportunityCustomFieldFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ CalendarFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ CalendarToCompanyFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ CalendarToContactFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ CalendarToProjectFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ UserFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ WaybillFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TicketFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ NoteFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ InvoiceFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TaskFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ OpportunityFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactToCategoryFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ NoteToContactFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ CompanyToCategoryFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ProjectToCategoryFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ CompanyToProjectFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactToCompanyFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactToProjectFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TicketToContactFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ InvoiceToCompanyFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ InvoiceToContactFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ WaybillToCompanyFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ WaybillToContactFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TaskToCompanyFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TaskToContactFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TaskToProjectFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ OpportunityToCompanyFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ OpportunityToContactFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ OpportunityToProjectFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ OpportunityToTaskFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ OpportunityToNoteFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ProductFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ InvoicePaymentFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ NoteTypeFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ OpportunityStageFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ OpportunityStageFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TaskPriorityFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TaskStatusFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TaskTypeFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ProjectTypeFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ProjectStatusFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ ProjectPriorityFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ InvoiceStatusFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ InvoiceTermFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ InvoicePaymentMethodFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TaxFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ CurrencyFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ InvoiceDiscountFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ WaybillDiscountFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TicketCategoryFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ TicketStatusFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ WaybillServiceTypeFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ WaybillPackageTypeFormId.GetHashCode();
                hashCode = (hashCode * 397) ^ WaybillStatusFormId.GetHashCode();
                // The result depends on the order of the steps above, so reordering them changes
                // every hash produced.
                return hashCode;
            }
        }
    }
}

/*
 * Holds the settings for one WordPress site: its base address, a public key, a private key kept
 * only in encrypted form, and a long set of integer form ids. When Newtonsoft.Json serializes it,
 * EncryptedPrivateKey is written and the plain PrivateKey and Url are skipped. Reading PrivateKey
 * decrypts on every access, and setting it encrypts on every assignment. Two instances compare by
 * value: the typed Equals compares fields one by one. The object Equals override and the six
 * equality operators all end up in that typed Equals, and GetHashCode mixes a subset of those same
 * fields, so configs that are equal get equal hashes.
 */
using Newtonsoft.Json;
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// Besides the Serializable attribute, the JSON attributes below decide which properties go to
    /// JSON. Url and PrivateKey are left out because they are derived from other properties.
    /// </summary>
    [Serializable]
    public class WordPressConfig : IEquatable<WordPressConfig>
    {
        public string BaseUrl { get; set; }

        [JsonIgnore]
        public string Url => BaseUrl + GravitySuffix;

        /// <summary>
        /// This is expression-bodied with no setter, so Newtonsoft.Json still writes it out but
        /// cannot assign it back when reading.
        /// </summary>
        public string GravitySuffix => "";

        public string SiteName { get; set; }

        public string PublicKey { get; set; }

        /// <summary>
        /// JsonIgnore keeps the plain key out of serialized output; only EncryptedPrivateKey below
        /// carries it.
        /// </summary>
        [JsonIgnore]
        public string PrivateKey
        {
            get
            {
                // A missing, empty or whitespace-only stored value reads back as "" without
                // calling the decryptor.
                if (string.IsNullOrWhiteSpace(EncryptedPrivateKey))
                    return "";
                // This runs on every read, including each time Equals and GetHashCode use
                // PrivateKey.
                return Encryption.DecryptRegistry(EncryptedPrivateKey);
            }
            set
            {
                // The setter mirrors the getter: null, "" or "   " all store "", which later reads
                // back as "". Any other value is stored only as its encrypted form.
                if (string.IsNullOrWhiteSpace(value))
                    EncryptedPrivateKey = "";
                else
                    EncryptedPrivateKey = Encryption.EncryptRegistry(value);
            }
        }

        /// <summary>
        /// This is the serialized backing value for PrivateKey. Assigning it directly skips
        /// encryption, so code that holds a plain key should set PrivateKey instead.
        /// </summary>
        public string EncryptedPrivateKey { get; set; }

        /// <summary>
        /// Each form id is a plain int that stays 0 when it is never assigned or is absent from the
        /// JSON being read. A new id property only takes part in equality once it is added to
        /// Equals below.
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
        /// Returns true only when the two configs match in BaseUrl, SiteName, PublicKey, the
        /// decrypted PrivateKey and each form id listed in the chain below. The comparison stops at
        /// the first field that differs.
        /// </summary>
        public bool Equals(WordPressConfig other)
        {
            // Checking for the same reference first skips the field chain and the two decryptions
            // when an instance is compared with itself.
            if (ReferenceEquals(other, this))
                return true;
            // Because other is typed as WordPressConfig, this uses the overloaded == below. That
            // operator answers null cases through reference checks alone, so it returns here
            // without calling back into Equals.
            if (other == null)
                return false;
            // PrivateKey is compared after decryption rather than through EncryptedPrivateKey, so
            // two configs match when their decrypted keys are the same string, whatever their
            // stored encrypted text is.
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
                    OpportunityToProjectFormId == other.OpportunityToProjectFormId &&
                    OpportunityToTaskFormId == other.OpportunityToTaskFormId &&
                    OpportunityToNoteFormId == other.OpportunityToNoteFormId &&
                    ProductFormId == other.ProductFormId &&
                    InvoicePaymentFormId == other.InvoicePaymentFormId &&
                    NoteTypeFormId == other.NoteTypeFormId &&
                    OpportunityStageFormId == other.OpportunityStageFormId &&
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
        /// This override is reached from the object-typed operators and from collections that call
        /// Equals(object). It returns the same answers as the typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (obj == null)
                return false;
            // Requiring the exact runtime type means an instance of a derived class is never equal
            // to a plain WordPressConfig, even when every field matches.
            if (obj.GetType() != this.GetType())
                return false;
            // The cast cannot fail after the type check. Calling Equals with the typed variable
            // selects the field-by-field overload, not this one.
            var other = (WordPressConfig)obj;
            return Equals(other);
        }

        /// <summary>
        /// This overload is chosen when both sides are statically WordPressConfig, including
        /// comparisons with a null literal. Two nulls are equal, exactly one null is unequal, and
        /// otherwise the typed Equals decides.
        /// </summary>
        public static bool operator ==(WordPressConfig obj1, WordPressConfig obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            // The casts to object force a reference comparison with null, so this line does not
            // call the operator recursively.
            if ((object)obj1 == null || (object)obj2 == null)
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressConfig obj1, WordPressConfig obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// This overload covers a WordPressConfig on the left and any object on the right. Its last
        /// step goes through Equals(object), so a right operand of another type yields false.
        /// </summary>
        public static bool operator ==(WordPressConfig obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if ((object)obj1 == null || (object)obj2 == null)
                return false;
            // Here obj2 is statically object, so this calls the override that checks the runtime
            // type before comparing fields.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressConfig obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// This mirrors the previous overload for an object on the left. It calls Equals on the
        /// WordPressConfig operand so that the type check runs no matter which side holds the
        /// config.
        /// </summary>
        public static bool operator ==(object obj1, WordPressConfig obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if ((object)obj1 == null || (object)obj2 == null)
                return false;
            // Calling Equals on obj2 rather than obj1 keeps the call on WordPressConfig's
            // override, because obj1 may be any type.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressConfig obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Each hashed field is also compared in Equals, so equal configs always produce equal
        /// hashes. Any field added here must also be compared in Equals, or equal objects could
        /// hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash starts from BaseUrl's hash through EquatableUtils. Each later step
            // multiplies the running value by 397 and XORs in the next field, so changing the
            // order of these lines changes the result.
            int hash = EquatableUtils.GetObjectHashCode(BaseUrl);
            // Worked example: a running hash of 1 followed by a field hash of 5 becomes (1 * 397)
            // ^ 5 = 397 ^ 5 = 392. The multiplication can overflow int, and in the default
            // unchecked context it wraps around instead of throwing.
            hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(PublicKey);
            // This reads the decrypted PrivateKey, so computing the hash decrypts the key once on
            // each call.
            hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(PrivateKey);
            // An int's hash is the int value itself, so each form id feeds its own number into the
            // mix.
            hash = (hash * 397) ^ (CategoryFormId.GetHashCode());
            hash = (hash * 397) ^ (CompanyFormId.GetHashCode());
            hash = (hash * 397) ^ (ContactFormId.GetHashCode());
            hash = (hash * 397) ^ (ProjectFormId.GetHashCode());
            hash = (hash * 397) ^ (ContactCustomFieldFormId.GetHashCode());
            hash = (hash * 397) ^ (CompanyCustomFieldFormId.GetHashCode());
            hash = (hash * 397) ^ (ProjectCustomFieldFormId.GetHashCode());
            hash = (hash * 397) ^ (TaskCustomFieldFormId.GetHashCode());
            hash = (hash * 397) ^ (OpportunityCustomFieldFormId.GetHashCode());
            hash = (hash * 397) ^ (CalendarFormId.GetHashCode());
            hash = (hash * 397) ^ (CalendarToCompanyFormId.GetHashCode());
            hash = (hash * 397) ^ (CalendarToContactFormId.GetHashCode());
            hash = (hash * 397) ^ (CalendarToProjectFormId.GetHashCode());
            hash = (hash * 397) ^ (UserFormId.GetHashCode());
            hash = (hash * 397) ^ (WaybillFormId.GetHashCode());
            hash = (hash * 397) ^ (TicketFormId.GetHashCode());
            hash = (hash * 397) ^ (NoteFormId.GetHashCode());
            hash = (hash * 397) ^ (InvoiceFormId.GetHashCode());
            hash = (hash * 397) ^ (TaskFormId.GetHashCode());
            hash = (hash * 397) ^ (OpportunityFormId.GetHashCode());
            hash = (hash * 397) ^ (ContactToCategoryFormId.GetHashCode());
            hash = (hash * 397) ^ (NoteToContactFormId.GetHashCode());
            hash = (hash * 397) ^ (CompanyToCategoryFormId.GetHashCode());
            hash = (hash * 397) ^ (ProjectToCategoryFormId.GetHashCode());
            hash = (hash * 397) ^ (CompanyToProjectFormId.GetHashCode());
            hash = (hash * 397) ^ (ContactToCompanyFormId.GetHashCode());
            hash = (hash * 397) ^ (ContactToProjectFormId.GetHashCode());
            hash = (hash * 397) ^ (TicketToContactFormId.GetHashCode());
            hash = (hash * 397) ^ (InvoiceToCompanyFormId.GetHashCode());
            hash = (hash * 397) ^ (InvoiceToContactFormId.GetHashCode());
            hash = (hash * 397) ^ (WaybillToCompanyFormId.GetHashCode());
            hash = (hash * 397) ^ (WaybillToContactFormId.GetHashCode());
            hash = (hash * 397) ^ (TaskToCompanyFormId.GetHashCode());
            hash = (hash * 397) ^ (TaskToContactFormId.GetHashCode());
            hash = (hash * 397) ^ (TaskToProjectFormId.GetHashCode());
            hash = (hash * 397) ^ (OpportunityToCompanyFormId.GetHashCode());
            hash = (hash * 397) ^ (OpportunityToContactFormId.GetHashCode());
            hash = (hash * 397) ^ (OpportunityToProjectFormId.GetHashCode());
            hash = (hash * 397) ^ (OpportunityToTaskFormId.GetHashCode());
            hash = (hash * 397) ^ (OpportunityToNoteFormId.GetHashCode());
            hash = (hash * 397) ^ (ProductFormId.GetHashCode());
            hash = (hash * 397) ^ (InvoicePaymentFormId.GetHashCode());
            hash = (hash * 397) ^ (NoteTypeFormId.GetHashCode());
            hash = (hash * 397) ^ (OpportunityStageFormId.GetHashCode());
            hash = (hash * 397) ^ (OpportunityStageFormId.GetHashCode());
            hash = (hash * 397) ^ (TaskPriorityFormId.GetHashCode());
            hash = (hash * 397) ^ (TaskStatusFormId.GetHashCode());
            hash = (hash * 397) ^ (TaskTypeFormId.GetHashCode());
            hash = (hash * 397) ^ (ProjectTypeFormId.GetHashCode());
            hash = (hash * 397) ^ (ProjectStatusFormId.GetHashCode());
            hash = (hash * 397) ^ (ProjectPriorityFormId.GetHashCode());
            hash = (hash * 397) ^ (InvoiceStatusFormId.GetHashCode());
            hash = (hash * 397) ^ (InvoiceTermFormId.GetHashCode());
            hash = (hash * 397) ^ (InvoicePaymentMethodFormId.GetHashCode());
            hash = (hash * 397) ^ (TaxFormId.GetHashCode());
            hash = (hash * 397) ^ (CurrencyFormId.GetHashCode());
            hash = (hash * 397) ^ (InvoiceDiscountFormId.GetHashCode());
            hash = (hash * 397) ^ (WaybillDiscountFormId.GetHashCode());
            hash = (hash * 397) ^ (TicketCategoryFormId.GetHashCode());
            hash = (hash * 397) ^ (TicketStatusFormId.GetHashCode());
            hash = (hash * 397) ^ (WaybillServiceTypeFormId.GetHashCode());
            hash = (hash * 397) ^ (WaybillPackageTypeFormId.GetHashCode());
            hash = (hash * 397) ^ (WaybillStatusFormId.GetHashCode());
            // The result is not cached. Every call decrypts the key and recomputes from the
            // current property values, so the hash changes when a property changes.
            return hash;
        }
    }
}

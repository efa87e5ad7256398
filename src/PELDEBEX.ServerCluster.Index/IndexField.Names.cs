/*
 * Two sets of field-name strings sit on the partial IndexField class, the type the gathering
 * service builds index entries from, so field objects and the names they are stored under live
 * together. The id, access list, full text and created date come from FieldNames; the rest are
 * literals starting with "f". Because these are const values, each calling assembly gets its own
 * copy of the string when it compiles, so a changed name only takes effect in callers that are
 * rebuilt.
 */
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// The field names that the contact and SMS index services write, after FieldNames: the id, access list
    /// and full text as the queries name them, the rest "f" and the field's name.
    /// </summary>
    public partial class IndexField
    {
        public const string Id = FieldNames.IndexFields.Id;
        public const string AccessPermission = FieldNames.IndexFields.Permission;
        /// <summary>
        /// Content is the shared full-text field from FieldNames, the same string as
        /// ENTITYBASE_BODY below. CONTENT further down is a separate field, "fContent", so the two
        /// must not be swapped.
        /// </summary>
        public const string Content = FieldNames.IndexFields.SearchText;
        public const string Name = "fName";
        public const string LastName = "fLastName";
        /// <summary>
        /// SortedName is stored as "fSubject", so its value does not follow its member name.
        /// </summary>
        public const string SortedName = "fSubject";
        public const string IMAccounts = "fIMAccounts";
        public const string IMSkyPe = "fIMSkype";
        public const string IMTwitter = "fIMTwitter";
        public const string Birthday = "fBirthday";
        public const string LastActivityTime = "fLastActivityTime";
        public const string EmailAddressLabels = "fEmailAddressLabels";
        public const string EmailAddresses = "fEmailAddresses";
        public const string PhoneNumberLabels = "fPhoneNumberLabels";
        public const string PhoneNumbers = "fPhoneNumbers";
        public const string FormattedPhoneNumbers = "fFormattedPhoneNumbers";
        public const string PostAddressLabels = "fPostAddressLabels";
        public const string PostAddresses = "fPostAddresses";
        public const string CountryCode = "fCountryCode";
        public const string AreaCode = "fAreaCode";
        public const string Number = "fNumber";
        public const string Extension = "fExtension";
        public const string Street1 = "fStreet1";
        public const string Street2 = "fStreet2";
        public const string Street3 = "fStreet3";
        public const string Street4 = "fStreet4";
        public const string City = "fCity";
        public const string State = "fState";
        public const string Country = "fCountry";
        public const string ZipCode = "fZipCode";
        public const string Homepage = "fHomepage";
        public const string Comments = "fComments";
        public const string RelatedCompanyIds = "fRelatedCompanyIds";
        public const string CreatedOn = FieldNames.IndexFields.CreatedOn;
        public const string ModifiedOn = "fLastModified";
        public const string Owner = "fOwner";
        public const string ModifiedBy = "fModifiedBy";
        public const string RelatedEntityIds = "fRelatedEntityIds";

        /// <summary>
        /// The upper-case set repeats six strings of the first set: Id, AccessPermission, Content,
        /// Name, CreatedOn, ModifiedOn and ModifiedBy have upper-case twins that name the same
        /// fields. Only TITLE, CODE, STATUS, OWNERID, ARCHIVED, LAST_MESSAGE_SUMMARY,
        /// CUSTOMER_NAME, CREATEBY, CONTENT and REMARK add new strings.
        /// </summary>
        public const string ID = FieldNames.IndexFields.Id;
        public const string PERMISSION = FieldNames.IndexFields.Permission;
        public const string ENTITYBASE_BODY = FieldNames.IndexFields.SearchText;
        public const string NAME = "fName";
        public const string TITLE = "fTitle";
        public const string CODE = "fCode";
        public const string STATUS = "fStatus";
        public const string OWNERID = "fOwnerId";
        public const string ARCHIVED = "fArchived";
        public const string LAST_MESSAGE_SUMMARY = "fLastMessageSummary";
        public const string CUSTOMER_NAME = "fCustomerName";
        public const string CREATEBY = "fCreatedBy";
        public const string MODIFIEDBY = "fModifiedBy";
        public const string CREATEDON = FieldNames.IndexFields.CreatedOn;
        public const string MODIFIEDON = "fLastModified";
        public const string CONTENT = "fContent";
        public const string REMARK = "fRemark";
    }
}

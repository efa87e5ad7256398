/*
 * One static class of field-name constants for each kind of index: roster, roster member and scan,
 * waybill, invoice, project, company and opportunity. Most classes take the id, permission,
 * full-text and created-date names from FieldNames and spell the rest as literals starting with
 * "f", so those shared fields keep one string across indexes. The project and company classes use
 * plain literals with no link to FieldNames. ExtensionDef.Field holds static readonly objects that
 * are read at run time instead of const strings. An index entry is matched only by these strings,
 * so a changed value no longer finds entries already written under the old one.
 */
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// The roster index's field names, after FieldNames: the id, access list and full text as the
    /// queries name them, the rest "f" and the field's name.
    /// </summary>
    public static class RosterIndexFields
    {
        /// <summary>
        /// Every roster field except Name, NameForSort and Owner comes from FieldNames, ModifiedOn
        /// included. The waybill, invoice and opportunity classes instead spell the modified date
        /// as the literal "fLastModified", so a change to FieldNames.IndexFields.ModifiedOn moves
        /// only the roster field.
        /// </summary>
        public const string ID = FieldNames.IndexFields.Id;
        public const string Permission = FieldNames.IndexFields.Permission;
        public const string Keyword = FieldNames.IndexFields.SearchText;
        public const string Name = "fName";
        public const string NameForSort = "fNameForSort";
        public const string Owner = "fOwner";
        public const string CreatedOn = FieldNames.IndexFields.CreatedOn;
        public const string ModifiedOn = FieldNames.IndexFields.ModifiedOn;
    }

    /// <summary>
    /// The roster member and scan indexes' field names, after FieldNames.
    /// </summary>
    public static class IndexFieldNames
    {
        /// <summary>
        /// ENTITY_ID and ENTITY_TYPE are separate FieldNames constants from ID. An entry can
        /// therefore carry its own id and an entity id side by side.
        /// </summary>
        public const string ID = FieldNames.IndexFields.Id;
        public const string ALL_TEXT = FieldNames.IndexFields.SearchText;
        public const string ENTITY_ID = FieldNames.IndexFields.EntityId;
        public const string ENTITY_TYPE = FieldNames.IndexFields.EntityType;
        public const string ROSTER_ID = "fRosterId";
        public const string TITLE = "fTitle";
        public const string FIRST_NAME = "fFirstName";
        public const string MIDDLE_NAME = "fMiddleName";
        public const string LAST_NAME = "fLastName";
        /// <summary>
        /// Each ..._IIVE_INSENSITVE member names a second field with a "Lower" suffix, here
        /// "fLastNameLower" beside "fLastName". They are separate fields, so writing one does not
        /// fill the other.
        /// </summary>
        public const string LAST_NAME_IIVE_INSENSITVE = "fLastNameLower";
        public const string FULL_NAME = "fFullName";
        public const string COMPANY_NAME = "fCompanyName";
        public const string COMPANY_NAME_IIVE_INSENSITVE = "fCompanyNameLower";
        /// <summary>
        /// COMMENT takes its value from FieldNames, while COMMENTS is the literal "fComments". They
        /// are two separate constants, and only COMMENTS has its value fixed in this file.
        /// </summary>
        public const string COMMENT = FieldNames.IndexFields.Comment;
        public const string COMMENTS = "fComments";
        public const string POST_ADDRESS = "fPostAddress";
        public const string POST_ADDRESS_LABEL = "fPostAddressLabel";
        public const string FILE_NAME = "fFileName";
        public const string FILE_EXTENSION_NAME = "fFileExtensionName";
        public const string FILE_SIZE = "fFileSize";
        public const string FILE_TYPE = "fFileType";
        public const string UPLOAD_TIME = "fUploadTime";
    }

    /// <summary>
    /// The waybill index's field names, after FieldNames: the id, access list, full text and dates as the
    /// queries and the waybill results name them, the rest "f" and the field's name.
    /// </summary>
    public static class WaybillIndexField
    {
        /// <summary>
        /// Members are sorted alphabetically by member name, not grouped by party. The pickup,
        /// deliver-to and third-party sets each carry the same eight address fields (City, Country,
        /// PostalCode, State and Street1 to Street4) plus a company name, contact name and phone
        /// number. Pickup and deliver-to also have a Time field that the third party lacks.
        /// </summary>
        public const string AccountCharged = "fAccountCharged";
        public const string Amount = "fAmount";
        public const string ChequeNumber = "fChequeNumber";
        public const string CompanyIds = "fCompanyIds";
        public const string CreatedBy = "fCreatedBy";
        public const string CreatedOn = FieldNames.IndexFields.CreatedOn;
        /// <summary>
        /// Date is stored as "fDateTime", so its value does not follow the member name.
        /// </summary>
        public const string Date = "fDateTime";
        public const string DeliverToAddressCity = "fDeliverToAddressCity";
        public const string DeliverToAddressCountry = "fDeliverToAddressCountry";
        public const string DeliverToAddressPostalCode = "fDeliverToAddressPostalCode";
        public const string DeliverToAddressState = "fDeliverToAddressState";
        public const string DeliverToAddressStreet1 = "fDeliverToAddressStreet1";
        public const string DeliverToAddressStreet2 = "fDeliverToAddressStreet2";
        public const string DeliverToAddressStreet3 = "fDeliverToAddressStreet3";
        public const string DeliverToAddressStreet4 = "fDeliverToAddressStreet4";
        public const string DeliverToCompanyName = "fDeliverToCompanyName";
        public const string DeliverToContactName = "fDeliverToContactName";
        public const string DeliverToPhoneNumber = "fDeliverToPhoneNumber";
        public const string DeliverToTime = "fDeliverToTime";
        public const string DiscountName = "fDiscountName";
        public const string DiscountType = "fDiscountType";
        public const string DiscountValue = "fDiscountValue";
        public const string ExtraStopAddress = "fExtraStopAddress";
        public const string ExtraStopCharge = "fExtraStopCharge";
        public const string FullText = FieldNames.IndexFields.SearchText;
        public const string GasSurcharge = "fGasSurcharge";
        public const string ID = FieldNames.IndexFields.Id;
        public const string ModifiedBy = "fModifiedBy";
        /// <summary>
        /// ModifiedOn is the literal "fLastModified", while CreatedOn above comes from FieldNames.
        /// A change to FieldNames therefore moves only the created date.
        /// </summary>
        public const string ModifiedOn = "fLastModified";
        public const string NumberOfPiece = "fNumberOfPiece";
        public const string PackageTypeId = "fPackageTypeId";
        public const string PaymentReceived = "fPaymentReceived";
        public const string Permission = FieldNames.IndexFields.Permission;
        public const string PickupAtAddressCity = "fPickupAtAddressCity";
        public const string PickupAtAddressCountry = "fPickupAtAddressCountry";
        public const string PickupAtAddressPostalCode = "fPickupAtAddressPostalCode";
        public const string PickupAtAddressState = "fPickupAtAddressState";
        public const string PickupAtAddressStreet1 = "fPickupAtAddressStreet1";
        public const string PickupAtAddressStreet2 = "fPickupAtAddressStreet2";
        public const string PickupAtAddressStreet3 = "fPickupAtAddressStreet3";
        public const string PickupAtAddressStreet4 = "fPickupAtAddressStreet4";
        public const string PickupAtCompanyName = "fPickupAtCompanyName";
        public const string PickupAtContactName = "fPickupAtContactName";
        public const string PickupAtPhoneNumber = "fPickupAtPhoneNumber";
        public const string PickupAtTime = "fPickupAtTime";
        /// <summary>
        /// There are three price codes, one for each address party: pick-up, deliver-to and third
        /// party.
        /// </summary>
        public const string PriceCodeDeliverTo = "fPriceCodeDeliverTo";
        public const string PriceCodePickUp = "fPriceCodePickUp";
        public const string PriceCodeThirdParty = "fPriceCodeThirdParty";
        public const string ServiceTypeId = "fServiceTypeId";
        public const string SpecialInstruction = "fSpecialInstruction";
        public const string Status = "fStatus";
        public const string SubTotal = "fSubTotal";
        /// <summary>
        /// Tax is "fTax", the same string that IndexFieldName.InvoiceTax uses.
        /// </summary>
        public const string Tax = "fTax";
        public const string ThirdPartyAddressCity = "fThirdPartyAddressCity";
        public const string ThirdPartyAddressCountry = "fThirdPartyAddressCountry";
        public const string ThirdPartyAddressPostalCode = "fThirdPartyAddressPostalCode";
        public const string ThirdPartyAddressState = "fThirdPartyAddressState";
        public const string ThirdPartyAddressStreet1 = "fThirdPartyAddressStreet1";
        public const string ThirdPartyAddressStreet2 = "fThirdPartyAddressStreet2";
        public const string ThirdPartyAddressStreet3 = "fThirdPartyAddressStreet3";
        public const string ThirdPartyAddressStreet4 = "fThirdPartyAddressStreet4";
        public const string ThirdPartyCompanyName = "fThirdPartyCompanyName";
        public const string ThirdPartyContactName = "fThirdPartyContactName";
        public const string ThirdPartyPhoneNumber = "fThirdPartyPhoneNumber";
        public const string TotalWeight = "fTotalWeight";
        public const string WaitingTimeSurcharge = "fWaitingTimeSurcharge";
        public const string WaitingTimeSurchargeComment = "fWaitingTimeSurchargeComment";
        public const string WaybillNumber = "fWaybillNumber";
        public const string WeightSurcharge = "fWeightSurcharge";
        public const string WeightSurchargeComment = "fWeightSurchargeComment";
    }

    /// <summary>
    /// The invoice index's field names, after FieldNames: the id, access list, full text and the fields the
    /// invoice results read as they name them, the rest "f" and the field's name.
    /// </summary>
    public static class IndexFieldName
    {
        /// <summary>
        /// Members are sorted alphabetically by member name. SecurityIndex and TextIndex are this
        /// class's names for the shared permission and full-text fields from FieldNames, and Id and
        /// CreatedOn also come from there.
        /// </summary>
        public const string CreatedOn = FieldNames.IndexFields.CreatedOn;
        /// <summary>
        /// DS and DisplayString are two separate fields, "fDS" and "fDisplayString", not two names
        /// for one.
        /// </summary>
        public const string DS = "fDS";
        public const string DisplayString = "fDisplayString";
        public const string Id = FieldNames.IndexFields.Id;
        public const string InvoiceBalance = "fInvoiceBalance";
        public const string InvoiceBillingAddress = "fInvoiceBillingAddress";
        public const string InvoiceComment = "fInvoiceComment";
        public const string InvoiceCompanyName = "fInvoiceCompanyName";
        /// <summary>
        /// Three invoice values drop the "Invoice" part of the member name: InvoiceDate is "fDate",
        /// InvoiceTax "fTax" and InvoiceTotal "fTotal". Searches must use these values, not strings
        /// built from the member names.
        /// </summary>
        public const string InvoiceDate = "fDate";
        public const string InvoiceDueDate = "fInvoiceDueDate";
        public const string InvoiceEmailAddress = "fInvoiceEmailAddress";
        public const string InvoiceFirstName = "fInvoiceFirstName";
        public const string InvoiceItems = "fInvoiceItems";
        public const string InvoiceLastName = "fInvoiceLastName";
        public const string InvoiceMemo = "fInvoiceMemo";
        public const string InvoiceMiddleName = "fInvoiceMiddleName";
        public const string InvoicePayments = "fInvoicePayments";
        public const string InvoicePrefix = "fInvoicePrefix";
        public const string InvoicePreviousBalance = "fInvoicePreviousBalance";
        public const string InvoicePurchaseOrderNumber = "fInvoicePurchaseOrderNumber";
        public const string InvoiceShipping = "fInvoiceShipping";
        public const string InvoiceShippingAddress = "fInvoiceShippingAddress";
        public const string InvoiceSubTotal = "fInvoiceSubTotal";
        public const string InvoiceTax = "fTax";
        public const string InvoiceTerm = "fInvoiceTerm";
        public const string InvoiceTotal = "fTotal";
        public const string InvoiceWebsite = "fInvoiceWebsite";
        public const string ModifiedOn = "fLastModified";
        public const string OwnerId = "fOwnerId";
        public const string RelationIndex = "fRelationIndex";
        public const string SecurityIndex = FieldNames.IndexFields.Permission;
        public const string StatusId = "fStatusId";
        public const string TextIndex = FieldNames.IndexFields.SearchText;
        /// <summary>
        /// Type is "fType", the same string as ExtensionDef.Field.TypeId.
        /// </summary>
        public const string Type = "fType";
    }

    /// <summary>
    /// The project index's field names: the names that ProjectIndexFieldService declares, in its order.
    /// </summary>
    public static class ProjectIndexFields
    {
        /// <summary>
        /// The values are plain literals with no "f" prefix and no link to FieldNames, and most
        /// differ from their member names. TicketId is stored as "CompanyName", Type as "Manager",
        /// Percentage as "Completion", DueDate as "CloseTime", Owner as "Creator", Assets as
        /// "Anchor" and Keyword as "Data". The index sees only the string, so anything reading
        /// project entries must use these values.
        /// </summary>
        public const string ID = "Id";
        public const string Name = "Title";
        public const string NameForSort = "DisplayName";
        public const string TicketId = "CompanyName";
        public const string Type = "Manager";
        public const string Status = "Status";
        public const string Priority = "Priority";
        public const string Percentage = "Completion";
        public const string StartDate = "StartTime";
        public const string DueDate = "CloseTime";
        public const string Comment = "Comment";
        public const string CreatedOn = "CreateTime";
        public const string ModifiedOn = "ChangeTime";
        public const string Owner = "Creator";
        public const string ModifiedBy = "LastEditor";
        public const string Assets = "Anchor";
        /// <summary>
        /// Permission and Keyword are literals, so a change to FieldNames.IndexFields.Permission or
        /// SearchText does not reach the project index.
        /// </summary>
        public const string Permission = "Permission";
        public const string Keyword = "Data";
    }

    /// <summary>
    /// The company index's field names: the names that CompanyIndexFieldService declares, in its order.
    /// </summary>
    public static class EntityField
    {
        /// <summary>
        /// As with the project names, these are plain literals. The member names follow the
        /// IndexField list, but the values are company field names: EmailAddressLabels is
        /// "CompanyAlias", Street1 is "CompanyCountry" and Number is "CompanyConvertTime". The
        /// member name therefore says nothing about what string is stored.
        /// </summary>
        public const string Id = "Id";
        public const string Name = "CateName";
        /// <summary>
        /// Three values are "Lower" copies of another field: SortedName "CateNameLower" beside Name
        /// "CateName", EmailAddresses "CompanyAliasLower" beside EmailAddressLabels "CompanyAlias",
        /// and FormattedPhoneNumbers "CompanyGroupLower" beside PhoneNumbers "CompanyGroup".
        /// </summary>
        public const string SortedName = "CateNameLower";
        public const string EmailAddressLabels = "CompanyAlias";
        public const string EmailAddresses = "CompanyAliasLower";
        public const string PhoneNumberLabels = "CompanyFieldA";
        public const string PhoneNumbers = "CompanyGroup";
        public const string FormattedPhoneNumbers = "CompanyGroupLower";
        public const string PostAddressLabels = "CompanyInitial";
        public const string PostAddresses = "CompanyLevel";
        public const string CountryCode = "CompanyNature";
        public const string AreaCode = "CompanySource";
        public const string Number = "CompanyConvertTime";
        public const string Extension = "CompanyPhoneNumber";
        public const string Street1 = "CompanyCountry";
        public const string Street2 = "CompanyCategory";
        public const string Street3 = "CompanyProvince";
        public const string Street4 = "CompanyCity";
        public const string City = "CompanyDistrict";
        public const string State = "CompanyPostCode";
        public const string Country = "CompanyAddress";
        public const string ZipCode = "CompanyStreet";
        public const string Homepage = "CompanyFieldB";
        public const string Comments = "CateComment";
        public const string RelatedContactNames = "CompanyFieldC";
        public const string LastActivityTime = "LinkmanOn";
        public const string CreatedOn = "CreatedOn";
        public const string ModifiedOn = "ModifiedOn";
        public const string Owner = "CreatorName";
        public const string ModifiedBy = "LastModifierName";
        public const string RelatedEntityIds = "OwnerName";
        public const string AccessPermission = "Permission";
        /// <summary>
        /// Content is stored as "Accessors", next to AccessPermission as "Permission". The
        /// full-text member is therefore not stored under a text-like name.
        /// </summary>
        public const string Content = "Accessors";
    }

    /// <summary>
    /// The opportunity index's fields that OpportunityIndexService writes, after FieldNames: the id, access list,
    /// full text and the fields the opportunity results read as they name them, the rest "f" and the field's name.
    /// </summary>
    public static class ExtensionDef
    {
        /// <summary>
        /// Wrapping a field name in its own type lets a method require an opportunity field rather
        /// than any string. The internal constructor means only this assembly can create one.
        /// </summary>
        public sealed class FieldName
        {
            /// <summary>
            /// FieldName does not override Equals or ==, so two instances are equal only when they
            /// are the same object. To match the strings, compare Name.
            /// </summary>
            internal FieldName(string name) => Name = name;

            public string Name { get; }
        }

        public static class Field
        {
            /// <summary>
            /// These are static readonly, not const, so each value is set once when Field is first
            /// used and is read at run time. Unlike the const names above, they cannot be used in
            /// switch cases or attribute arguments.
            /// </summary>
            public static readonly FieldName Id = new FieldName(FieldNames.IndexFields.Id);
            /// <summary>
            /// Name uses the shared Subject field from FieldNames. NameLowercase and
            /// ContactLastNameLowercase add lower-case copies under their own names.
            /// </summary>
            public static readonly FieldName Name = new FieldName(FieldNames.IndexFields.Subject);
            public static readonly FieldName NameLowercase = new FieldName("fNameLowercase");
            public static readonly FieldName StageId = new FieldName("fStageId");
            public static readonly FieldName ExpiryDate = new FieldName("fExpectedDate");
            public static readonly FieldName FollowUpDate = new FieldName("fFollowUpDate");
            /// <summary>
            /// Several values differ from their member names: Probability is
            /// "fSalesProjProgPercent", SaleAmount "fShareValue", ExpiryDate "fExpectedDate", and
            /// TypeId "fType".
            /// </summary>
            public static readonly FieldName Probability = new FieldName("fSalesProjProgPercent");
            public static readonly FieldName SaleAmount = new FieldName("fShareValue");
            public static readonly FieldName CurrencyId = new FieldName("fCurrencyId");
            public static readonly FieldName Assignee = new FieldName("fAssigneeIds");
            public static readonly FieldName Comment = new FieldName("fComment");
            public static readonly FieldName TypeId = new FieldName("fType");
            /// <summary>
            /// CustomField_1 to CustomField_8 map to "fCustomField1" to "fCustomField8"; the
            /// underscore appears only in the member name.
            /// </summary>
            public static readonly FieldName CustomField_1 = new FieldName("fCustomField1");
            public static readonly FieldName CustomField_2 = new FieldName("fCustomField2");
            public static readonly FieldName CustomField_3 = new FieldName("fCustomField3");
            public static readonly FieldName CustomField_4 = new FieldName("fCustomField4");
            public static readonly FieldName CustomField_5 = new FieldName("fCustomField5");
            public static readonly FieldName CustomField_6 = new FieldName("fCustomField6");
            public static readonly FieldName CustomField_7 = new FieldName("fCustomField7");
            public static readonly FieldName CustomField_8 = new FieldName("fCustomField8");
            public static readonly FieldName ContactFirstName = new FieldName("fContactFirstName");
            public static readonly FieldName ContactLastName = new FieldName("fContactLastName");
            public static readonly FieldName ContactComment = new FieldName("fContactComment");
            public static readonly FieldName ContactLastNameLowercase = new FieldName("fContactLastNameLowercase");
            public static readonly FieldName ContactEmail = new FieldName("fContactEmail");
            public static readonly FieldName ContactPhone = new FieldName("fContactPhone");
            public static readonly FieldName ContactAddress = new FieldName("fContactAddress");
            public static readonly FieldName ContactCompany = new FieldName("fContactCompany");
            public static readonly FieldName CreatedBy = new FieldName("fCreatedBy");
            public static readonly FieldName ModifiedBy = new FieldName("fModifiedBy");
            public static readonly FieldName CreatedOn = new FieldName(FieldNames.IndexFields.CreatedOn);
            public static readonly FieldName ModifiedOn = new FieldName("fLastModified");
            public static readonly FieldName RelationId = new FieldName("fRelationId");
            public static readonly FieldName Permission = new FieldName(FieldNames.IndexFields.Permission);
            public static readonly FieldName Content = new FieldName(FieldNames.IndexFields.SearchText);
        }
    }

    /// <summary>
    /// The opportunity fields that OpportunityIndexFieldService declares, named as written.
    /// </summary>
    public static class OpportunityPropertyDefine
    {
        /// <summary>
        /// Each value is the same text as its member name, with no "f" prefix and no FieldNames
        /// link. None of them matches any of ExtensionDef.Field's "f" literals.
        /// </summary>
        public const string OpportunityPrice = "OpportunityPrice";
        public const string OpportunityDescription = "OpportunityDescription";
        public const string Owner = "Owner";
        public const string OpportunityName = "OpportunityName";
        public const string CreateTime = "CreateTime";
        public const string ModifyTime = "ModifyTime";
        public const string EntityStatus = "EntityStatus";
        public const string PurchaseProbability = "PurchaseProbability";
        public const string CloseDate = "CloseDate";
        public const string Range = "Range";
        public const string PhoneNumber = "PhoneNumber";
        public const string CustomerName = "CustomerName";
        public const string CustomerNumber = "CustomerNumber";
        public const string Tag = "Tag";
        public const string Name = "Name";
        public const string Value = "Value";
        public const string Member = "Member";
        public const string MemberID = "MemberID";
        public const string OwnerName = "OwnerName";
        public const string OwnerID = "OwnerID";
        public const string TeamID = "TeamID";
        public const string TeamName = "TeamName";
        public const string SaleStage = "SaleStage";
        public const string PurchaseProcess = "PurchaseProcess";
        public const string Source = "Source";
        public const string GlobalKeyGuid = "GlobalKeyGuid";
        public const string CustomerID = "CustomerID";
        /// <summary>
        /// The data-prefixed members form a second set beside Name, Value, Member, MemberID and
        /// Source. Where the unprefixed set has "Tag", the prefixed set uses the plural "dataTags".
        /// </summary>
        public const string dataID = "dataID";
        public const string dataSource = "dataSource";
        public const string dataTags = "dataTags";
        public const string CustomerType = "CustomerType";
        public const string dataName = "dataName";
        public const string dataValue = "dataValue";
        public const string dataMember = "dataMember";
        public const string dataMemberID = "dataMemberID";
    }
}

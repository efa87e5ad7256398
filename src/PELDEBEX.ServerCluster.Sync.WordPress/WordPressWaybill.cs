/*
 * Holds one waybill record as a flat set of properties for the WordPress sync layer: its dates and
 * times, pricing and surcharge amounts, tax lines, tracking entries, and three parallel
 * contact-and-address blocks for the pickup, delivery and third-party parties. Each property is a
 * plain getter and setter over a private field. Each is marked for DataContract serialization and
 * tagged with a WordPressMappingAttribute label, plus a data type for dates, times and most money
 * amounts. Value equality is built on WordPressEntity: GetHashCode and Equals(WordPressWaybill)
 * both begin with the base class result, then fold in every property declared here. Equals(object)
 * and the three pairs of == and != operators do reference and null checks, then pass on to an
 * Equals overload. No member computes or validates anything, so totals, taxes and surcharges hold
 * whatever the caller assigned.
 */
using System;
using PELDEBEX.Utils.Common;
using System.Collections.Generic; 
using Newtonsoft.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{ 
    /// <summary>
    /// Carries both [Serializable] and DataContract. Formatters driven by [Serializable] work on
    /// the private m_ fields. DataContractSerializer works only on members marked DataMember, and
    /// every property in this class carries that mark. Any new property needs the DataMember mark
    /// to travel through the data contract. To take part in equality, it also needs a line in both
    /// GetHashCode and Equals(WordPressWaybill).
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class WordPressWaybill : WordPressEntity
    {
         #region Properties
           #region Date
           /// <summary>
           /// Backing field left at DateTime.MinValue until assigned. That default is an ordinary
           /// value to GetHashCode and Equals, so two waybills that both leave Date unset compare
           /// equal on it.
           /// </summary>
           private System.DateTime m_Date;
           /// <summary>
           /// Tagged with the Date data type, like PickupAtDate and DeliverToDate. The time-of-day
           /// properties below carry TimeWithoutSecond12 instead, even though they share the same
           /// System.DateTime type.
           /// </summary>
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "Date", DataType = WordPressDataType.Date)]
           public System.DateTime Date
           {
               get { return m_Date; }
               set { m_Date = value; }
           }
           #endregion

           #region CallTime
           /// <summary>
           /// The call moment is stored as a DateTime separate from Date. Nothing in the class
           /// combines the two or checks that they agree. Equals compares the full DateTime values,
           /// whatever the mapping data type says about seconds.
           /// </summary>
           private System.DateTime m_CallTime;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "CallTime", DataType = WordPressDataType.TimeWithoutSecond12)]
           public System.DateTime CallTime
           {
               get { return m_CallTime; }
               set { m_CallTime = value; }
           }
           #endregion

           #region WaybillNumber
           /// <summary>
           /// Plain int that defaults to 0. In this class it has no special role in equality: it is
           /// one comparison among the rest, so two waybills with the same number but any other
           /// differing field are unequal.
           /// </summary>
           private int m_WaybillNumber;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "WaybillNumber")]
           public int WaybillNumber
           {
               get { return m_WaybillNumber; }
               set { m_WaybillNumber = value; }
           }
           #endregion

           #region PickupAtDate
           /// <summary>
           /// Pickup date and pickup time are two independent DateTime properties with different
           /// mapping data types. Setting one never updates the other.
           /// </summary>
           private System.DateTime m_PickupAtDate;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtDate", DataType = WordPressDataType.Date)]
           public System.DateTime PickupAtDate
           {
               get { return m_PickupAtDate; }
               set { m_PickupAtDate = value; }
           }
           #endregion

           #region PickupAtTime
           /// <summary>
           /// Carries TimeWithoutSecond12 like CallTime and DeliverToTime. Both GetHashCode and
           /// Equals still use the whole DateTime, so values that differ only in seconds or in
           /// their date part make the objects unequal.
           /// </summary>
           private System.DateTime m_PickupAtTime;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtTime", DataType = WordPressDataType.TimeWithoutSecond12)]
           public System.DateTime PickupAtTime
           {
               get { return m_PickupAtTime; }
               set { m_PickupAtTime = value; }
           }
           #endregion

           #region DeliverToDate
           /// <summary>
           /// Delivery counterpart of PickupAtDate. It is stored and compared independently of
           /// DeliverToTime.
           /// </summary>
           private System.DateTime m_DeliverToDate;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToDate", DataType = WordPressDataType.Date)]
           public System.DateTime DeliverToDate
           {
               get { return m_DeliverToDate; }
               set { m_DeliverToDate = value; }
           }
           #endregion

           #region DeliverToTime
           /// <summary>
           /// Delivery counterpart of PickupAtTime, tagged with the same time data type.
           /// </summary>
           private System.DateTime m_DeliverToTime;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToTime", DataType = WordPressDataType.TimeWithoutSecond12)]
           public System.DateTime DeliverToTime
           {
               get { return m_DeliverToTime; }
               set { m_DeliverToTime = value; }
           }
           #endregion

           #region DeliverToName
           /// <summary>
           /// A name field separate from DeliverToContactName and DeliverToCompanyName further
           /// down. All three are stored and compared on their own, and the class never fills one
           /// from another.
           /// </summary>
           private string m_DeliverToName;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToName")]
           public string DeliverToName
           {
               get { return m_DeliverToName; }
               set { m_DeliverToName = value; }
           }
           #endregion

           #region PriceCodePickUp
           /// <summary>
           /// One of three parallel price-code ints, one per party (pickup, deliver-to, third
           /// party), matching the three address blocks. Each defaults to 0 and is copied and
           /// compared as a raw number.
           /// </summary>
           private int m_PriceCodePickUp;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PriceCodePickUp")]
           public int PriceCodePickUp
           {
               get { return m_PriceCodePickUp; }
               set { m_PriceCodePickUp = value; }
           }
           #endregion

           #region PriceCodeDeliverTo
           /// <summary>
           /// Deliver-to member of the price-code trio. It is compared on its own like the other
           /// two.
           /// </summary>
           private int m_PriceCodeDeliverTo;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PriceCodeDeliverTo")]
           public int PriceCodeDeliverTo
           {
               get { return m_PriceCodeDeliverTo; }
               set { m_PriceCodeDeliverTo = value; }
           }
           #endregion

           #region PriceCodeThirdParty
           /// <summary>
           /// Third-party member of the price-code trio.
           /// </summary>
           private int m_PriceCodeThirdParty;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PriceCodeThirdParty")]
           public int PriceCodeThirdParty
           {
               get { return m_PriceCodeThirdParty; }
               set { m_PriceCodeThirdParty = value; }
           }
           #endregion

           #region ServiceTypeId
           /// <summary>
           /// A long identifier kept as a bare number. No lookup or check against a list of service
           /// types happens here, so any value, including 0, is accepted.
           /// </summary>
           private long m_ServiceTypeId;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ServiceTypeId")]
           public long ServiceTypeId
           {
               get { return m_ServiceTypeId; }
               set { m_ServiceTypeId = value; }
           }
           #endregion

           #region PackageTypeId
           /// <summary>
           /// A long identifier kept as a bare number, like ServiceTypeId. It is also left at 0
           /// when never set.
           /// </summary>
           private long m_PackageTypeId;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PackageTypeId")]
           public long PackageTypeId
           {
               get { return m_PackageTypeId; }
               set { m_PackageTypeId = value; }
           }
           #endregion

           #region TotalWeight
           /// <summary>
           /// A decimal with no DataType on its mapping, so it takes the attribute's default. This
           /// differs from the surcharge and total amounts, which are tagged Currency.
           /// </summary>
           private decimal m_TotalWeight;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "TotalWeight")]
           public decimal TotalWeight
           {
               get { return m_TotalWeight; }
               set { m_TotalWeight = value; }
           }
           #endregion

           #region Discount
           /// <summary>
           /// The label is "DiscountAmount", not the property name. Code that matches mapped fields
           /// by label has to use that string for this property.
           /// </summary>
           private decimal m_Discount;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DiscountAmount", DataType = WordPressDataType.Currency)]
           public decimal Discount
           {
               get { return m_Discount; }
               set { m_Discount = value; }
           }
           #endregion

           #region Discount Rate
           /// <summary>
           /// Kept independently of Discount: setting DiscountRate to 10 leaves Discount at
           /// whatever it held, and the reverse is also true.
           /// </summary>
           private decimal m_DiscountRate;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DiscountRate")]
           public decimal DiscountRate
           {
               get { return m_DiscountRate; }
               set { m_DiscountRate = value; }
           }
           #endregion

           #region Taxes
           /// <summary>
           /// A list of WordPressWaybillTax entries. It stays null until a caller assigns one,
           /// because the constructor creates nothing. Equals compares it through IsListEqual, not
           /// EqualTo, and GetHashCode folds the list object in like any scalar property.
           /// </summary>
           private IList<WordPressWaybillTax> m_Taxes;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "Taxes")]
           public IList<WordPressWaybillTax> Taxes
           {
               get { return m_Taxes; }
               set { m_Taxes = value; }
           }
           #endregion

           #region Tax Rate
           /// <summary>
           /// Stored apart from Tax and the Taxes list. The class never derives one from the
           /// others, so all three can disagree.
           /// </summary>
           private decimal m_TaxRate;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "TaxRate")]
           public decimal TaxRate
           {
               get { return m_TaxRate; }
               set { m_TaxRate = value; }
           }
           #endregion

           #region Tax
           /// <summary>
           /// The label is "TaxAmount", not the property name. The value is a stored amount, not a
           /// sum over the Taxes list.
           /// </summary>
           private decimal m_Tax;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "TaxAmount", DataType = WordPressDataType.Currency)]
           public decimal Tax
           {
               get { return m_Tax; }
               set { m_Tax = value; }
           }
           #endregion

           #region NumberOfPiece
           /// <summary>
           /// A piece count stored as an int with no range check, so 0 or negative values are kept
           /// as given.
           /// </summary>
           private int m_NumberOfPiece;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "NumberOfPiece")]
           public int NumberOfPiece
           {
               get { return m_NumberOfPiece; }
               set { m_NumberOfPiece = value; }
           }
           #endregion

           #region SpecialInstruction
           /// <summary>
           /// A free-text string. It is null when unset, and Equals compares it like every other
           /// string property.
           /// </summary>
           private string m_SpecialInstruction;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "SpecialInstruction")]
           public string SpecialInstruction
           {
               get { return m_SpecialInstruction; }
               set { m_SpecialInstruction = value; }
           }
           #endregion

           #region StatusId
           /// <summary>
           /// A long status identifier stored as a raw number. The class makes no check on allowed
           /// values or transitions.
           /// </summary>
           private long m_StatusId;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "StatusId")]
           public long StatusId
           {
               get { return m_StatusId; }
               set { m_StatusId = value; }
           }
           #endregion

           #region GasSurcharge
           /// <summary>
           /// One of three surcharge amounts, each tagged Currency. None is added into SubTotal or
           /// Total here; a surcharge of 5 leaves Total unchanged until a caller sets it.
           /// </summary>
           private decimal m_GasSurcharge;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "GasSurcharge", DataType = WordPressDataType.Currency)]
           public decimal GasSurcharge
           {
               get { return m_GasSurcharge; }
               set { m_GasSurcharge = value; }
           }
           #endregion

           #region WaitingTimeSurcharge
           /// <summary>
           /// Has a companion free-text field, WaitingTimeSurchargeComment, near the end of the
           /// class. The amount and its comment are set and compared separately.
           /// </summary>
           private decimal m_WaitingTimeSurcharge;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "WaitingTimeSurcharge", DataType = WordPressDataType.Currency)]
           public decimal WaitingTimeSurcharge
           {
               get { return m_WaitingTimeSurcharge; }
               set { m_WaitingTimeSurcharge = value; }
           }
           #endregion

           #region WeightSurcharge
           /// <summary>
           /// Has a companion free-text field, WeightSurchargeComment. It is not computed from
           /// TotalWeight.
           /// </summary>
           private decimal m_WeightSurcharge;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "WeightSurcharge", DataType = WordPressDataType.Currency)]
           public decimal WeightSurcharge
           {
               get { return m_WeightSurcharge; }
               set { m_WeightSurcharge = value; }
           }
           #endregion

           #region SubTotal
           /// <summary>
           /// A stored amount, not a computed one. No arithmetic links it to the surcharges,
           /// Discount, Tax or Total.
           /// </summary>
           private decimal m_SubTotal;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "SubTotal", DataType = WordPressDataType.Currency)]
           public decimal SubTotal
           {
               get { return m_SubTotal; }
               set { m_SubTotal = value; }
           }
           #endregion

           #region Total
           /// <summary>
           /// The mapping label is "GTotal" while the property is named Total, so anything keyed on
           /// the label must use that string.
           /// </summary>
           private decimal m_Total;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "GTotal", DataType = WordPressDataType.Currency)]
           public decimal Total
           {
               get { return m_Total; }
               set { m_Total = value; }
           }
           #endregion

           #region ChequeNumber
           /// <summary>
           /// Kept as a string rather than a number, so leading zeros or other characters survive
           /// as given.
           /// </summary>
           private string m_ChequeNumber;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ChequeNumber")]
           public string ChequeNumber
           {
               get { return m_ChequeNumber; }
               set { m_ChequeNumber = value; }
           }
           #endregion

           #region PaymentReceived
           /// <summary>
           /// Stored independently of Total. The class does not derive any balance from the two.
           /// </summary>
           private decimal m_PaymentReceived;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PaymentReceived", DataType = WordPressDataType.Currency)]
           public decimal PaymentReceived
           {
               get { return m_PaymentReceived; }
               set { m_PaymentReceived = value; }
           }
           #endregion

           #region PickupAtContactName
           /// <summary>
           /// Start of the pickup contact block: contact name, company name and phone number. The
           /// deliver-to and third-party blocks below repeat the same three fields.
           /// </summary>
           private string m_PickupAtContactName;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtContactName")]
           public string PickupAtContactName
           {
               get { return m_PickupAtContactName; }
               set { m_PickupAtContactName = value; }
           }
           #endregion

           #region PickupAtCompanyName
           private string m_PickupAtCompanyName;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtCompanyName")]
           public string PickupAtCompanyName
           {
               get { return m_PickupAtCompanyName; }
               set { m_PickupAtCompanyName = value; }
           }
           #endregion

           #region PickupAtPhoneNumber
           private string m_PickupAtPhoneNumber;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtPhoneNumber")]
           public string PickupAtPhoneNumber
           {
               get { return m_PickupAtPhoneNumber; }
               set { m_PickupAtPhoneNumber = value; }
           }
           #endregion

           #region DeliverToContactName
           /// <summary>
           /// Start of the deliver-to contact block, which has the same shape as the pickup block.
           /// </summary>
           private string m_DeliverToContactName;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToContactName")]
           public string DeliverToContactName
           {
               get { return m_DeliverToContactName; }
               set { m_DeliverToContactName = value; }
           }
           #endregion

           #region DeliverToCompanyName
           private string m_DeliverToCompanyName;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToCompanyName")]
           public string DeliverToCompanyName
           {
               get { return m_DeliverToCompanyName; }
               set { m_DeliverToCompanyName = value; }
           }
           #endregion

           #region DeliverToPhoneNumber
           private string m_DeliverToPhoneNumber;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToPhoneNumber")]
           public string DeliverToPhoneNumber
           {
               get { return m_DeliverToPhoneNumber; }
               set { m_DeliverToPhoneNumber = value; }
           }
           #endregion

           #region ThirdPartyContactName
           /// <summary>
           /// Start of the third-party contact block, which has the same shape as the other two.
           /// </summary>
           private string m_ThirdPartyContactName;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyContactName")]
           public string ThirdPartyContactName
           {
               get { return m_ThirdPartyContactName; }
               set { m_ThirdPartyContactName = value; }
           }
           #endregion

           #region ThirdPartyCompanyName
           private string m_ThirdPartyCompanyName;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyCompanyName")]
           public string ThirdPartyCompanyName
           {
               get { return m_ThirdPartyCompanyName; }
               set { m_ThirdPartyCompanyName = value; }
           }
           #endregion

           #region ThirdPartyPhoneNumber
           private string m_ThirdPartyPhoneNumber;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyPhoneNumber")]
           public string ThirdPartyPhoneNumber
           {
               get { return m_ThirdPartyPhoneNumber; }
               set { m_ThirdPartyPhoneNumber = value; }
           }
           #endregion

           #region PickupAtAccountCharged
           /// <summary>
           /// A bool per party, defaulting to false. The pickup, deliver-to and third-party flags
           /// are independent, so any combination of them, including all true or all false, can be
           /// stored.
           /// </summary>
           private bool m_PickupAtAccountCharged;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtAccountCharged")]
           public bool PickupAtAccountCharged
           {
               get { return m_PickupAtAccountCharged; }
               set { m_PickupAtAccountCharged = value; }
           }
           #endregion

           #region PickupAtStreet1
           /// <summary>
           /// Start of the pickup address block: four street lines, then city, region, country and
           /// zip, all strings that default to null. The deliver-to and third-party blocks repeat
           /// this layout field for field.
           /// </summary>
           private string m_PickupAtStreet1;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtStreet1")]
           public string PickupAtStreet1
           {
               get { return m_PickupAtStreet1; }
               set { m_PickupAtStreet1 = value; }
           }
           #endregion

           #region PickupAtStreet2
           private string m_PickupAtStreet2;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtStreet2")]
           public string PickupAtStreet2
           {
               get { return m_PickupAtStreet2; }
               set { m_PickupAtStreet2 = value; }
           }
           #endregion

           #region PickupAtStreet3
           private string m_PickupAtStreet3;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtStreet3")]
           public string PickupAtStreet3
           {
               get { return m_PickupAtStreet3; }
               set { m_PickupAtStreet3 = value; }
           }
           #endregion

           #region PickupAtStreet4
           private string m_PickupAtStreet4;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtStreet4")]
           public string PickupAtStreet4
           {
               get { return m_PickupAtStreet4; }
               set { m_PickupAtStreet4 = value; }
           }
           #endregion

           #region PickupAtCity
           private string m_PickupAtCity;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtCity")]
           public string PickupAtCity
           {
               get { return m_PickupAtCity; }
               set { m_PickupAtCity = value; }
           }
           #endregion

           #region PickupAtRegion
           private string m_PickupAtRegion;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtRegion")]
           public string PickupAtRegion
           {
               get { return m_PickupAtRegion; }
               set { m_PickupAtRegion = value; }
           }
           #endregion

           #region PickupAtCountry
           private string m_PickupAtCountry;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtCountry")]
           public string PickupAtCountry
           {
               get { return m_PickupAtCountry; }
               set { m_PickupAtCountry = value; }
           }
           #endregion

           #region PickupAtZip
           private string m_PickupAtZip;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "PickupAtZip")]
           public string PickupAtZip
           {
               get { return m_PickupAtZip; }
               set { m_PickupAtZip = value; }
           }
           #endregion

           #region DeliverToAccountCharged
           /// <summary>
           /// Deliver-to counterpart of PickupAtAccountCharged. It opens the deliver-to address
           /// block.
           /// </summary>
           private bool m_DeliverToAccountCharged;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToAccountCharged")]
           public bool DeliverToAccountCharged
           {
               get { return m_DeliverToAccountCharged; }
               set { m_DeliverToAccountCharged = value; }
           }
           #endregion

           #region DeliverToStreet1
           private string m_DeliverToStreet1;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToStreet1")]
           public string DeliverToStreet1
           {
               get { return m_DeliverToStreet1; }
               set { m_DeliverToStreet1 = value; }
           }
           #endregion

           #region DeliverToStreet2
           private string m_DeliverToStreet2;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToStreet2")]
           public string DeliverToStreet2
           {
               get { return m_DeliverToStreet2; }
               set { m_DeliverToStreet2 = value; }
           }
           #endregion

           #region DeliverToStreet3
           private string m_DeliverToStreet3;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToStreet3")]
           public string DeliverToStreet3
           {
               get { return m_DeliverToStreet3; }
               set { m_DeliverToStreet3 = value; }
           }
           #endregion

           #region DeliverToStreet4
           private string m_DeliverToStreet4;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToStreet4")]
           public string DeliverToStreet4
           {
               get { return m_DeliverToStreet4; }
               set { m_DeliverToStreet4 = value; }
           }
           #endregion

           #region DeliverToCity
           private string m_DeliverToCity;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToCity")]
           public string DeliverToCity
           {
               get { return m_DeliverToCity; }
               set { m_DeliverToCity = value; }
           }
           #endregion

           #region DeliverToRegion
           private string m_DeliverToRegion;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToRegion")]
           public string DeliverToRegion
           {
               get { return m_DeliverToRegion; }
               set { m_DeliverToRegion = value; }
           }
           #endregion

           #region DeliverToCountry
           private string m_DeliverToCountry;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToCountry")]
           public string DeliverToCountry
           {
               get { return m_DeliverToCountry; }
               set { m_DeliverToCountry = value; }
           }
           #endregion

           #region DeliverToZip
           private string m_DeliverToZip;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "DeliverToZip")]
           public string DeliverToZip
           {
               get { return m_DeliverToZip; }
               set { m_DeliverToZip = value; }
           }
           #endregion

           #region ThirdPartyAccountCharged
           /// <summary>
           /// Third-party counterpart of the other two account-charged flags. It opens the
           /// third-party address block.
           /// </summary>
           private bool m_ThirdPartyAccountCharged;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyAccountCharged")]
           public bool ThirdPartyAccountCharged
           {
               get { return m_ThirdPartyAccountCharged; }
               set { m_ThirdPartyAccountCharged = value; }
           }
           #endregion

           #region ThirdPartyStreet1
           private string m_ThirdPartyStreet1;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyStreet1")]
           public string ThirdPartyStreet1
           {
               get { return m_ThirdPartyStreet1; }
               set { m_ThirdPartyStreet1 = value; }
           }
           #endregion

           #region ThirdPartyStreet2
           private string m_ThirdPartyStreet2;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyStreet2")]
           public string ThirdPartyStreet2
           {
               get { return m_ThirdPartyStreet2; }
               set { m_ThirdPartyStreet2 = value; }
           }
           #endregion

           #region ThirdPartyStreet3
           private string m_ThirdPartyStreet3;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyStreet3")]
           public string ThirdPartyStreet3
           {
               get { return m_ThirdPartyStreet3; }
               set { m_ThirdPartyStreet3 = value; }
           }
           #endregion

           #region ThirdPartyStreet4
           private string m_ThirdPartyStreet4;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyStreet4")]
           public string ThirdPartyStreet4
           {
               get { return m_ThirdPartyStreet4; }
               set { m_ThirdPartyStreet4 = value; }
           }
           #endregion

           #region ThirdPartyCity
           private string m_ThirdPartyCity;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyCity")]
           public string ThirdPartyCity
           {
               get { return m_ThirdPartyCity; }
               set { m_ThirdPartyCity = value; }
           }
           #endregion

           #region ThirdPartyRegion
           private string m_ThirdPartyRegion;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyRegion")]
           public string ThirdPartyRegion
           {
               get { return m_ThirdPartyRegion; }
               set { m_ThirdPartyRegion = value; }
           }
           #endregion

           #region ThirdPartyCountry
           private string m_ThirdPartyCountry;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyCountry")]
           public string ThirdPartyCountry
           {
               get { return m_ThirdPartyCountry; }
               set { m_ThirdPartyCountry = value; }
           }
           #endregion

           #region ThirdPartyZip
           private string m_ThirdPartyZip;
           [System.Runtime.Serialization.DataMemberAttribute()]
           [WordPressMappingAttribute(AdminLabel = "ThirdPartyZip")]
           public string ThirdPartyZip
           {
               get { return m_ThirdPartyZip; }
               set { m_ThirdPartyZip = value; }
           }
           #endregion

           #region Trackings
           /// <summary>
           /// A list of WordPressWaybillTracking entries that stays null until assigned. Like
           /// Taxes, it is compared with IsListEqual in Equals and passed whole to
           /// GetObjectHashCode in GetHashCode.
           /// </summary>
           private IList<WordPressWaybillTracking> m_Trackings;
           [WordPressMappingAttribute(AdminLabel = "Trackings")]
           [System.Runtime.Serialization.DataMemberAttribute()]
           public IList<WordPressWaybillTracking> Trackings
           {
               get { return m_Trackings; }
               set { m_Trackings = value; }
           }
            #endregion
            
           #region ExtraStopCharge
           /// <summary>
           /// A decimal charge with no DataType on its mapping, unlike the Currency-tagged
           /// surcharges. It is stored beside ExtraStopAddress and not added into any total.
           /// </summary>
           private decimal m_ExtraStopCharge;
           [WordPressMappingAttribute(AdminLabel = "ExtraStopCharge")]
           [System.Runtime.Serialization.DataMemberAttribute()]
           public decimal ExtraStopCharge
           {
               get { return m_ExtraStopCharge; }
               set { m_ExtraStopCharge = value; }
           }
           #endregion

           #region ExtraStopAddress
           /// <summary>
           /// A single free-text address string, unlike the split street, city, region, country and
           /// zip fields of the three party blocks.
           /// </summary>
           private string m_ExtraStopAddress;
           [WordPressMappingAttribute(AdminLabel = "ExtraStopAddress")]
           [System.Runtime.Serialization.DataMemberAttribute()]
           public string ExtraStopAddress
           {
               get { return m_ExtraStopAddress; }
               set { m_ExtraStopAddress = value; }
           }
           #endregion

           #region WaitingTimeSurchargeComment
           /// <summary>
           /// Free text paired with WaitingTimeSurcharge. Changing the text alone still makes two
           /// waybills unequal.
           /// </summary>
           private string m_WaitingTimeSurchargeComment;
           [WordPressMappingAttribute(AdminLabel = "WaitingTimeSurchargeComment")]
           [System.Runtime.Serialization.DataMemberAttribute()]
           public string WaitingTimeSurchargeComment
           {
               get { return m_WaitingTimeSurchargeComment; }
               set { m_WaitingTimeSurchargeComment = value; }
           }
           #endregion

           #region WeightSurchargeComment
           /// <summary>
           /// Free text paired with WeightSurcharge, compared like every other string property.
           /// </summary>
           private string m_WeightSurchargeComment;
           [WordPressMappingAttribute(AdminLabel = "WeightSurchargeComment")]
           [System.Runtime.Serialization.DataMemberAttribute()]
           public string WeightSurchargeComment
           {
               get { return m_WeightSurchargeComment; }
               set { m_WeightSurchargeComment = value; }
           }
           #endregion
         #endregion

         #region override Methods
        /// <summary>
        /// Builds the hash by threading one running value through EquatableUtils.GetObjectHashCode,
        /// passing each property together with the previous result. It starts from the base class
        /// hash, so WordPressEntity state counts as well. Every property is settable and feeds this
        /// hash. Changing any property after the object is placed in a hash-based collection
        /// therefore leaves it stored under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            // Starting from the base hash keeps this in step with Equals(WordPressWaybill), which
            // also checks the base class before its own properties.
            int hashCode = base.GetHashCode();
            hashCode = EquatableUtils.GetObjectHashCode(this.Date, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.CallTime, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.WaybillNumber, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtDate, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtTime, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToName, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.NumberOfPiece, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.SpecialInstruction, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.StatusId, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.GasSurcharge, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.WaitingTimeSurcharge, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.WeightSurcharge, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Total, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ChequeNumber, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PaymentReceived, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToDate, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToTime, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtContactName, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtCompanyName, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtPhoneNumber, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToContactName, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToCompanyName, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToPhoneNumber, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyContactName, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyCompanyName, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyPhoneNumber, hashCode);
            // The Trackings list, and Taxes further down, go into the same helper as the scalar
            // properties. How a list contributes depends on that helper, not on the list's
            // contents as seen here.
            hashCode = EquatableUtils.GetObjectHashCode(this.Trackings, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ExtraStopCharge, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ExtraStopAddress, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.WaitingTimeSurchargeComment, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.WeightSurchargeComment, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PriceCodePickUp, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PriceCodeDeliverTo, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PriceCodeThirdParty, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ServiceTypeId, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PackageTypeId, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.TotalWeight, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Tax, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.SubTotal, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DiscountRate, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Discount, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.Taxes, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.TaxRate, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtAccountCharged, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtStreet1, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtStreet2, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtStreet3, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtStreet4, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtCity, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtRegion, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtCountry, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.PickupAtZip, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToAccountCharged, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToStreet1, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToStreet2, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToStreet3, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToStreet4, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToCity, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToRegion, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToCountry, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.DeliverToZip, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyAccountCharged, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyStreet1, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyStreet2, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyStreet3, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyStreet4, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyCity, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyRegion, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyCountry, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(this.ThirdPartyZip, hashCode);
            // The result reflects the base hash plus every property this class declares. A
            // property added to Equals without a matching line here would let equal objects
            // produce different hashes.
            return hashCode;
        }

        /// <summary>
        /// The typed comparison that the other equality members reach. It first asks the base
        /// class, then joins every property declared in this class with &amp;&amp;, so it returns
        /// false at the first mismatch. The order of the terms affects only how much work is done,
        /// not the result.
        /// </summary>
        public bool Equals(WordPressWaybill other)
        {
            // Compares the WordPressEntity part first. If the base parts differ, none of this
            // class's properties are examined.
            if (!base.Equals((WordPressEntity)other))
            {
                return false;
            }
            // Scalars and strings go through EqualTo, while the Taxes and Trackings lists go
            // through IsListEqual. The set of properties compared here matches the set hashed in
            // GetHashCode, which is what keeps equal objects with equal hashes.
            return this.Date.EqualTo(other.Date)
                && this.WaybillNumber.EqualTo(other.WaybillNumber)
                && this.PickupAtTime.EqualTo(other.PickupAtTime)
                && this.DeliverToName.EqualTo(other.DeliverToName)
                && this.NumberOfPiece.EqualTo(other.NumberOfPiece)
                && this.Taxes.IsListEqual(other.Taxes)
                && this.SpecialInstruction.EqualTo(other.SpecialInstruction)
                && this.StatusId.EqualTo(other.StatusId)
                && this.GasSurcharge.EqualTo(other.GasSurcharge)
                && this.WaitingTimeSurcharge.EqualTo(other.WaitingTimeSurcharge)
                && this.WeightSurcharge.EqualTo(other.WeightSurcharge)
                && this.Total.EqualTo(other.Total)
                && this.ChequeNumber.EqualTo(other.ChequeNumber)
                && this.PaymentReceived.EqualTo(other.PaymentReceived)
                && this.DeliverToTime.EqualTo(other.DeliverToTime)
                && this.Trackings.IsListEqual(other.Trackings)
                && this.PickupAtContactName.EqualTo(other.PickupAtContactName)
                && this.PickupAtCompanyName.EqualTo(other.PickupAtCompanyName)
                && this.PickupAtPhoneNumber.EqualTo(other.PickupAtPhoneNumber)
                && this.DeliverToContactName.EqualTo(other.DeliverToContactName)
                && this.DeliverToCompanyName.EqualTo(other.DeliverToCompanyName)
                && this.DeliverToPhoneNumber.EqualTo(other.DeliverToPhoneNumber)
                && this.ThirdPartyContactName.EqualTo(other.ThirdPartyContactName)
                && this.ThirdPartyCompanyName.EqualTo(other.ThirdPartyCompanyName)
                && this.ThirdPartyPhoneNumber.EqualTo(other.ThirdPartyPhoneNumber)
                && this.ExtraStopCharge.EqualTo(other.ExtraStopCharge)
                && this.ExtraStopAddress.EqualTo(other.ExtraStopAddress)
                && this.WaitingTimeSurchargeComment.EqualTo(other.WaitingTimeSurchargeComment)
                && this.WeightSurchargeComment.EqualTo(other.WeightSurchargeComment)
                && this.PriceCodePickUp.EqualTo(other.PriceCodePickUp)
                && this.PriceCodeDeliverTo.EqualTo(other.PriceCodeDeliverTo)
                && this.PriceCodeThirdParty.EqualTo(other.PriceCodeThirdParty)
                && this.ServiceTypeId.EqualTo(other.ServiceTypeId)
                && this.PackageTypeId.EqualTo(other.PackageTypeId)
                && this.TotalWeight.EqualTo(other.TotalWeight)
                && this.Tax.EqualTo(other.Tax)
                && this.SubTotal.EqualTo(other.SubTotal)
                && this.DiscountRate.EqualTo(other.DiscountRate)
                && this.Discount.EqualTo(other.Discount)
                && this.TaxRate.EqualTo(other.TaxRate)
                && this.PickupAtStreet1.EqualTo(other.PickupAtStreet1)
                && this.PickupAtStreet2.EqualTo(other.PickupAtStreet2)
                && this.PickupAtStreet3.EqualTo(other.PickupAtStreet3)
                && this.PickupAtStreet4.EqualTo(other.PickupAtStreet4)
                && this.PickupAtCity.EqualTo(other.PickupAtCity)
                && this.PickupAtRegion.EqualTo(other.PickupAtRegion)
                && this.PickupAtCountry.EqualTo(other.PickupAtCountry)
                && this.PickupAtZip.EqualTo(other.PickupAtZip)
                && this.DeliverToStreet1.EqualTo(other.DeliverToStreet1)
                && this.DeliverToStreet2.EqualTo(other.DeliverToStreet2)
                && this.DeliverToStreet3.EqualTo(other.DeliverToStreet3)
                && this.DeliverToStreet4.EqualTo(other.DeliverToStreet4)
                && this.DeliverToCity.EqualTo(other.DeliverToCity)
                && this.DeliverToRegion.EqualTo(other.DeliverToRegion)
                && this.DeliverToCountry.EqualTo(other.DeliverToCountry)
                && this.DeliverToZip.EqualTo(other.DeliverToZip)
                && this.ThirdPartyStreet1.EqualTo(other.ThirdPartyStreet1)
                && this.ThirdPartyStreet2.EqualTo(other.ThirdPartyStreet2)
                && this.ThirdPartyStreet3.EqualTo(other.ThirdPartyStreet3)
                && this.ThirdPartyStreet4.EqualTo(other.ThirdPartyStreet4)
                && this.ThirdPartyCity.EqualTo(other.ThirdPartyCity)
                && this.ThirdPartyRegion.EqualTo(other.ThirdPartyRegion)
                && this.ThirdPartyCountry.EqualTo(other.ThirdPartyCountry)
                && this.ThirdPartyZip.EqualTo(other.ThirdPartyZip)
                && this.CallTime.EqualTo(other.CallTime)
                && this.PickupAtDate.EqualTo(other.PickupAtDate)
                && this.DeliverToDate.EqualTo(other.DeliverToDate)
                && this.PickupAtAccountCharged.EqualTo(other.PickupAtAccountCharged)
               && this.DeliverToAccountCharged.EqualTo(other.DeliverToAccountCharged)
               && this.ThirdPartyAccountCharged.EqualTo(other.ThirdPartyAccountCharged);
        }

        /// <summary>
        /// Entry point for untyped callers such as collections. It applies cheap checks first and
        /// reaches the typed Equals only for an object of exactly this runtime type.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Both operands are typed object, so this is a plain reference comparison and does not
            // call the == operators declared below.
            if (obj == (object)this)
            {
                return true;
            }

            // A null argument is never equal to an existing instance. This check also guards the
            // GetType call that follows.
            if (obj == null)
            {
                return false;
            }

            // Requires the exact runtime type. A subclass instance holding identical values is
            // unequal through this path, and so is a plain WordPressEntity.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            // After the type check the cast cannot fail, and the call binds to
            // Equals(WordPressWaybill).
            var other = (WordPressWaybill)obj;
            return this.Equals(other);
        }

        /// <summary>
        /// Value equality for two typed waybills. Two nulls compare equal, one null compares
        /// unequal, and anything else is decided by Equals(WordPressWaybill). A comparison with a
        /// null literal binds to this overload, because WordPressWaybill is a better match for null
        /// than object.
        /// </summary>
        public static bool operator ==(WordPressWaybill obj1, WordPressWaybill obj2)
        {
            // ReferenceEquals covers the same-instance case and the case where both are null,
            // without calling any overloaded operator.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // The pattern form is null never calls this class's == operators, so this check cannot
            // recurse into the operator it sits in.
            if (obj1 is null || obj2 is null)
            {
                return false;
            }
            // Binds to the typed Equals, which does not repeat the exact-type check that
            // Equals(object) performs.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Defined as the exact negation of the matching == overload, so the two operators always
        /// give opposite answers for the same pair.
        /// </summary>
        public static bool operator !=(WordPressWaybill obj1, WordPressWaybill obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Overload for a waybill on the left and an object on the right. After the same reference
        /// and null checks, obj2 is typed object, so the call binds to Equals(object). The runtime
        /// type check therefore applies: comparing a waybill with a string, for example, yields
        /// false.
        /// </summary>
        public static bool operator ==(WordPressWaybill obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null || obj2 is null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Negation of the (WordPressWaybill, object) == overload.
        /// </summary>
        public static bool operator !=(WordPressWaybill obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirror of the previous overload for an object on the left. It calls obj2.Equals(obj1),
        /// so the comparison always runs from the waybill's side, through Equals(object) with its
        /// exact-type check.
        /// </summary>
        public static bool operator ==(object obj1, WordPressWaybill obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null || obj2 is null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Negation of the (object, WordPressWaybill) == overload.
        /// </summary>
        public static bool operator !=(object obj1, WordPressWaybill obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        /// <summary>
        /// Sets nothing. A new instance starts with both lists and every string null, every
        /// DateTime at DateTime.MinValue, numbers at 0 and flags false. DataContractSerializer
        /// builds objects without running constructors, so setup added here would not run for
        /// instances it creates.
        /// </summary>
        public WordPressWaybill()
        {
        }
    }
}

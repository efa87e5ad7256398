/*
 * Holds one waybill record as a data-contract entity: dates, price codes, surcharges and totals,
 * the pickup, delivery and third-party contacts with their addresses, tax and tracking lists, and
 * the users it is shared with. Most public properties store their value through the SetValue
 * method inherited from EntityBase and carry a Field name next to their DataMember tag. Private
 * Field-tagged properties hold flat counterparts of some object-valued members. Equality is by
 * value: Equals(Waybill) compares every public property after a base comparison, and the object
 * overload and all six operators reach it after their own reference and null checks. GetHashCode
 * folds the same properties into one number so that equal waybills hash alike.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// With DataContract, only members tagged DataMember take part in data-contract serialization.
    /// That leaves out the private Field-tagged properties and the m_accountCharged string.
    /// </summary>
    [Serializable, DataContract]
    [Item("Waybill", false)]
    public class Waybill : EntityBase, IEquatable<Waybill>, IIndex, ISharedToUsers
    {
        /// <summary>
        /// Gives every new waybill empty addresses and empty Taxes, Trackings and SharedToUsers
        /// lists, so code that adds to them or reads address parts need not check for null first.
        /// The other strings start null, and numbers, dates and Guids start at zero,
        /// DateTime.MinValue and Guid.Empty. These assignments go through the property setters, so
        /// SetValue runs for the addresses, Taxes and Trackings here.
        /// </summary>
        public Waybill()
        {
            PickupAtAddress = new PostAddress();
            DeliverToAddress = new PostAddress();
            ThirdPartyAddress = new PostAddress();
            Taxes = new List<WaybillTax>();
            Trackings = new List<WaybillTracking>();
            SharedToUsers = new List<Guid>();
        }

        private int m_waybillNumber;
        [Field("WaybillNumber")]
        [DataMember]
        public int WaybillNumber
        {
            get { return m_waybillNumber; }
            // Like most setters here, this hands the backing field by ref to the inherited
            // SetValue, which does the store. Writing m_waybillNumber directly would skip whatever
            // SetValue adds.
            set { SetValue(ref m_waybillNumber, value); }
        }

        private DateTime m_date;
        [Field("Date")]
        [DataMember]
        public DateTime Date
        {
            get { return m_date; }
            set { SetValue(ref m_date, value); }
        }

        /// <summary>
        /// Status, ServiceType, PackageType, Discount, Taxes, AccountCharged, Trackings and the
        /// three addresses have DataMember but no Field attribute. Their Field-tagged flat
        /// counterparts, where they exist, are the private properties near the end of the class.
        /// </summary>
        private WaybillStatus m_status;
        [DataMember]
        public WaybillStatus Status
        {
            get { return m_status; }
            set { SetValue(ref m_status, value); }
        }

        private DateTime m_pickupAtTime;
        [DataMember, Field("PickupAtTime")]
        public DateTime PickupAtTime
        {
            get { return m_pickupAtTime; }
            set { SetValue(ref m_pickupAtTime, value); }
        }


        private DateTime m_deliverToTime;
        [Field("DeliverToTime")]
        [DataMember]
        public DateTime DeliverToTime
        {
            get { return m_deliverToTime; }
            set { SetValue(ref m_deliverToTime, value); }
        }

        private int m_priceCodePickUp;
        [DataMember, Field("PriceCodePickUp")]
        public int PriceCodePickUp
        {
            get { return m_priceCodePickUp; }
            set { SetValue(ref m_priceCodePickUp, value); }
        }

        private int m_priceCodeDeliverTo;
        [Field("PriceCodeDeliverTo")]
        [DataMember]
        public int PriceCodeDeliverTo
        {
            get { return m_priceCodeDeliverTo; }
            set { SetValue(ref m_priceCodeDeliverTo, value); }
        }

        private int m_priceCodeThirdParty;
        [Field("PriceCodeThirdParty")]
        [DataMember]
        public int PriceCodeThirdParty
        {
            get { return m_priceCodeThirdParty; }
            set { SetValue(ref m_priceCodeThirdParty, value); }
        }

        private WaybillServiceType m_serviceType;
        [DataMember]
        public WaybillServiceType ServiceType
        {
            get { return m_serviceType; }
            set { SetValue(ref m_serviceType, value); }
        }
        private WaybillPackageType m_packageType;
        [DataMember]
        public WaybillPackageType PackageType
        {
            get { return m_packageType; }
            set { SetValue(ref m_packageType, value); }
        }

        private int m_numberOfPiece;
        [Field("NumberOfPiece")]
        [DataMember]
        public int NumberOfPiece
        {
            get { return m_numberOfPiece; }
            set { SetValue(ref m_numberOfPiece, value); }
        }

        private decimal m_totalWeight;
        [Field("TotalWeight")]
        [DataMember]
        public decimal TotalWeight
        {
            get { return m_totalWeight; }
            set { SetValue(ref m_totalWeight, value); }
        }

        private decimal m_waitingTimeSurcharge;
        [Field("WaitingTimeSurcharge")]
        [DataMember]
        public decimal WaitingTimeSurcharge
        {
            get { return m_waitingTimeSurcharge; }
            set { SetValue(ref m_waitingTimeSurcharge, value); }
        }

        private WaybillDiscount m_discount;
        [DataMember]
        public WaybillDiscount Discount
        {
            get { return m_discount; }
            set { SetValue(ref m_discount, value); }
        }

        /// <summary>
        /// Taxes and the scalar Tax below are stored separately. No member of this class derives
        /// one from the other.
        /// </summary>
        private IList<WaybillTax> m_taxes;
        [DataMember]
        public IList<WaybillTax> Taxes
        {
            get { return m_taxes; }
            set { SetValue(ref m_taxes, value); }
        }

        private decimal m_tax;
        [DataMember, Field("Tax")]
        public decimal Tax
        {
            get { return m_tax; }
            set { SetValue(ref m_tax, value); }
        }

        private string m_specialInstruction;
        [DataMember, Field("SpecialInstruction")]
        public string SpecialInstruction
        {
            get { return m_specialInstruction; }
            set { SetValue(ref m_specialInstruction, value); }
        }

        private decimal m_weightSurcharge;
        [Field("WeightSurcharge")]
        [DataMember]
        public decimal WeightSurcharge
        {
            get { return m_weightSurcharge; }
            set { SetValue(ref m_weightSurcharge, value); }
        }

        /// <summary>
        /// SubTotal and Total are stored as given. This class computes neither from the weight,
        /// waiting-time, gas or extra-stop charges, the discount or the tax.
        /// </summary>
        private decimal m_subTotal;
        [Field("SubTotal")]
        [DataMember]
        public decimal SubTotal
        {
            get { return m_subTotal; }
            set { SetValue(ref m_subTotal, value); }
        }

        private decimal m_total;
        [DataMember, Field("Total")]
        public decimal Total
        {
            get { return m_total; }
            set { SetValue(ref m_total, value); }
        }

        /// <summary>
        /// The Field tag sits on the string field m_accountCharged, while the AccountCharged
        /// property reads and writes m_accountCharged1. The two are separate storage, and only
        /// m_accountCharged1 takes part in DataMember, Equals and GetHashCode.
        /// </summary>
        [Field("AccountCharged")]
        private string m_accountCharged;
        private AccountCharged m_accountCharged1;
        [DataMember]
        public AccountCharged AccountCharged
        {
            get { return m_accountCharged1; }
            set { SetValue(ref m_accountCharged1, value); }
        }

        private decimal m_gasSurcharge;
        [Field("GasSurcharge")]
        [DataMember]
        public decimal GasSurcharge
        {
            get { return m_gasSurcharge; }
            set { SetValue(ref m_gasSurcharge, value); }
        }

        private string m_chequeNumber;
        [Field("ChequeNumber")]
        [DataMember]
        public string ChequeNumber
        {
            get { return m_chequeNumber; }
            set { SetValue(ref m_chequeNumber, value); }
        }

        private decimal m_paymentReceived;
        [DataMember, Field("PaymentReceived")]
        public decimal PaymentReceived
        {
            get { return m_paymentReceived; }
            set { SetValue(ref m_paymentReceived, value); }
        }

        private string m_pickupAtContactName;
        [Field("PickupAtContactName")]
        [DataMember]
        public string PickupAtContactName
        {
            get { return m_pickupAtContactName; }
            set { SetValue(ref m_pickupAtContactName, value); }
        }

        private string m_pickupAtCompanyName;
        [DataMember, Field("PickupAtCompanyName")]
        public string PickupAtCompanyName
        {
            get { return m_pickupAtCompanyName; }
            set { SetValue(ref m_pickupAtCompanyName, value); }
        }

        private string m_pickupAtPhoneNumber;
        [DataMember, Field("PickupAtPhoneNumber")]
        public string PickupAtPhoneNumber
        {
            get { return m_pickupAtPhoneNumber; }
            set { SetValue(ref m_pickupAtPhoneNumber, value); }
        }

        private PostAddress m_pickupAtAddress;
        [DataMember]
        public PostAddress PickupAtAddress
        {
            get { return m_pickupAtAddress; }
            set { SetValue(ref m_pickupAtAddress, value); }
        }

        private string m_deliverToContactName;
        [DataMember, Field("DeliverToContactName")]
        public string DeliverToContactName
        {
            get { return m_deliverToContactName; }
            set { SetValue(ref m_deliverToContactName, value); }
        }

        private string m_deliverToCompanyName;
        [DataMember, Field("DeliverToCompanyName")]
        public string DeliverToCompanyName
        {
            get { return m_deliverToCompanyName; }
            set { SetValue(ref m_deliverToCompanyName, value); }
        }

        private string m_deliverToPhoneNumber;
        [Field("DeliverToPhoneNumber")]
        [DataMember]
        public string DeliverToPhoneNumber
        {
            get { return m_deliverToPhoneNumber; }
            set { SetValue(ref m_deliverToPhoneNumber, value); }
        }

        private PostAddress m_deliverToAddress;
        [DataMember]
        public PostAddress DeliverToAddress
        {
            get { return m_deliverToAddress; }
            set { SetValue(ref m_deliverToAddress, value); }
        }

        private string m_thirdPartyContactName;
        [Field("ThirdPartyContactName")]
        [DataMember]
        public string ThirdPartyContactName
        {
            get { return m_thirdPartyContactName; }
            set { SetValue(ref m_thirdPartyContactName, value); }
        }

        private string m_thirdPartyCompanyName;
        [DataMember, Field("ThirdPartyCompanyName")]
        public string ThirdPartyCompanyName
        {
            get { return m_thirdPartyCompanyName; }
            set { SetValue(ref m_thirdPartyCompanyName, value); }
        }

        private string m_thirdPartyPhoneNumber;
        [DataMember, Field("ThirdPartyPhoneNumber")]
        public string ThirdPartyPhoneNumber
        {
            get { return m_thirdPartyPhoneNumber; }
            set { SetValue(ref m_thirdPartyPhoneNumber, value); }
        }

        private PostAddress m_thirdPartyAddress;
        [DataMember]
        public PostAddress ThirdPartyAddress
        {
            get { return m_thirdPartyAddress; }
            set { SetValue(ref m_thirdPartyAddress, value); }
        }

        /// <summary>
        /// CompanyId, ContactId, SharedToUsers and IndexStatus assign their fields directly instead
        /// of calling SetValue. Whatever SetValue does on a change therefore does not happen for
        /// these four.
        /// </summary>
        private Guid companyId;
        [DataMember]
        public Guid CompanyId
        {
            get { return companyId; }
            set { companyId = value; }
        }

        private Guid contactId;
        [DataMember]
        public Guid ContactId
        {
            get { return contactId; }
            set { contactId = value; }
        }

        private IList<WaybillTracking> m_trackings;
        [DataMember]
        public IList<WaybillTracking> Trackings
        {
            get { return m_trackings; }
            set { SetValue(ref m_trackings, value); }
        }

        private decimal m_extraStopCharge;
        [Field("ExtraStopCharge")]
        [DataMember]
        public decimal ExtraStopCharge
        {
            get { return m_extraStopCharge; }
            set { SetValue(ref m_extraStopCharge, value); }
        }

        private string m_extraStopAddress;
        [DataMember, Field("ExtraStopAddress")]
        public string ExtraStopAddress
        {
            get { return m_extraStopAddress; }
            set { SetValue(ref m_extraStopAddress, value); }
        }

        private string m_waitingTimeSurchargeComment;
        [Field("WaitingTimeSurchargeComment")]
        [DataMember]
        public string WaitingTimeSurchargeComment
        {
            get { return m_waitingTimeSurchargeComment; }
            set { SetValue(ref m_waitingTimeSurchargeComment, value); }
        }

        private string m_weightSurchargeComment;
        [Field("WeightSurchargeComment")]
        [DataMember]
        public string WeightSurchargeComment
        {
            get { return m_weightSurchargeComment; }
            set { SetValue(ref m_weightSurchargeComment, value); }
        }


        /// <summary>
        /// The setter accepts null and drops the constructor's empty list. A null here is then
        /// passed as is to EqualTo in Equals and to GetObjectHashCode in GetHashCode.
        /// </summary>
        private IList<Guid> sharedToUsers;
        [DataMember]
        public IList<Guid> SharedToUsers
        {
            get { return sharedToUsers; }
            set { sharedToUsers = value; }
        }

        private IndexStatus indexStatus;
        [DataMember]
        public IndexStatus IndexStatus
        {
            get { return indexStatus; }
            set { indexStatus = value; }
        }

        /// <summary>
        /// Flat Field-tagged values kept beside the object-valued Status, ServiceType and
        /// PackageType. Being private and without DataMember, they sit outside the data contract
        /// and are read by neither Equals nor GetHashCode.
        /// </summary>
        [Field("StatusId")]
        private Guid StatusId { get; set; }

        [Field("ServiceTypeId")]
        private Guid ServiceTypeId { get; set; }

        [Field("PackageTypeId")]
        private Guid PackageTypeId { get; set; }

        /// <summary>
        /// Name, type and value of the discount as three flat Field-tagged columns, held apart from
        /// the Discount object. Like the other private properties, they do not affect equality.
        /// </summary>
        [Field("DiscountName")]
        private string DiscountName { get; set; }
        [Field("DiscountType")]
        private string DiscountType { get; set; }
        [Field("DiscountValue")]
        private decimal DiscountValue { get; set; }

        /// <summary>
        /// The pickup address split into eight Field-tagged parts: Street1 to Street4, City,
        /// Region, Country and Zip. The same eight-part layout repeats for DeliverTo and ThirdParty
        /// below. None of these parts is kept in step with PickupAtAddress by this class.
        /// </summary>
        [Field("PickupAtStreet1")]
        private string PickupAtStreet1 { get; set; }
        [Field("PickupAtStreet2")]
        private string PickupAtStreet2 { get; set; }
        [Field("PickupAtStreet3")]
        private string PickupAtStreet3 { get; set; }
        [Field("PickupAtStreet4")]
        private string PickupAtStreet4 { get; set; }
        [Field("PickupAtCity")]
        private string PickupAtCity { get; set; }
        [Field("PickupAtRegion")]
        private string PickupAtRegion { get; set; }
        [Field("PickupAtCountry")]
        private string PickupAtCountry { get; set; }
        [Field("PickupAtZip")]
        private string PickupAtZip { get; set; }

        /// <summary>
        /// Delivery-side counterpart of the PickupAt parts above, under DeliverTo Field names.
        /// </summary>
        [Field("DeliverToStreet1")]
        private string DeliverToStreet1 { get; set; }
        [Field("DeliverToStreet2")]
        private string DeliverToStreet2 { get; set; }
        [Field("DeliverToStreet3")]
        private string DeliverToStreet3 { get; set; }
        [Field("DeliverToStreet4")]
        private string DeliverToStreet4 { get; set; }
        [Field("DeliverToCity")]
        private string DeliverToCity { get; set; }
        [Field("DeliverToRegion")]
        private string DeliverToRegion { get; set; }
        [Field("DeliverToCountry")]
        private string DeliverToCountry { get; set; }
        [Field("DeliverToZip")]
        private string DeliverToZip { get; set; }

        /// <summary>
        /// Third-party counterpart of the same eight-part layout, under ThirdParty Field names.
        /// </summary>
        [Field("ThirdPartyStreet1")]
        private string ThirdPartyStreet1 { get; set; }
        [Field("ThirdPartyStreet2")]
        private string ThirdPartyStreet2 { get; set; }
        [Field("ThirdPartyStreet3")]
        private string ThirdPartyStreet3 { get; set; }
        [Field("ThirdPartyStreet4")]
        private string ThirdPartyStreet4 { get; set; }
        [Field("ThirdPartyCity")]
        private string ThirdPartyCity { get; set; }
        [Field("ThirdPartyRegion")]
        private string ThirdPartyRegion { get; set; }
        [Field("ThirdPartyCountry")]
        private string ThirdPartyCountry { get; set; }
        [Field("ThirdPartyZip")]
        private string ThirdPartyZip { get; set; }


        #region IEquatable<Waybill> Members

        /// <summary>
        /// Checks the base entity first, then requires every public property to match through the
        /// EqualTo extension. Because &amp;&amp; short-circuits, it stops at the first mismatch.
        /// For example, two waybills alike except for Total pass WaybillNumber through SubTotal and
        /// return false at Total. A property added to the class must go both here and into
        /// GetHashCode, or equal waybills could hash differently.
        /// </summary>
        public bool Equals(Waybill other)
        {
            // other goes to base.Equals before any of its members are read. A null other is turned
            // away only if the base method rejects it, because the comparison below reads other's
            // properties directly.
            if (!base.Equals(other))
            {
                return false;
            }

            // Lists and nested objects (Taxes, Trackings, SharedToUsers, the addresses, Discount,
            // AccountCharged) go through the same EqualTo call as the scalars. How deep those
            // comparisons go is therefore decided by EqualTo, not here.
            return WaybillNumber.EqualTo(other.WaybillNumber) && Date.EqualTo(other.Date) && Status.EqualTo(other.Status) &&
                   PickupAtTime.EqualTo(other.PickupAtTime) && DeliverToTime.EqualTo(other.DeliverToTime) &&
                   PriceCodePickUp.EqualTo(other.PriceCodePickUp) && PriceCodeDeliverTo.EqualTo(other.PriceCodeDeliverTo) &&
                   PriceCodeThirdParty.EqualTo(other.PriceCodeThirdParty) && ServiceType.EqualTo(other.ServiceType) &&
                   PackageType.EqualTo(other.PackageType) && NumberOfPiece.EqualTo(other.NumberOfPiece) &&
                   TotalWeight.EqualTo(other.TotalWeight) && WaitingTimeSurcharge.EqualTo(other.WaitingTimeSurcharge) &&
                   Discount.EqualTo(other.Discount) && Taxes.EqualTo(other.Taxes) &&
                   Tax.EqualTo(other.Tax) && SpecialInstruction.EqualTo(other.SpecialInstruction) &&
                   WeightSurcharge.EqualTo(other.WeightSurcharge) && SubTotal.EqualTo(other.SubTotal) &&
                   Total.EqualTo(other.Total) && AccountCharged.EqualTo(other.AccountCharged) &&
                   GasSurcharge.EqualTo(other.GasSurcharge) && ChequeNumber.EqualTo(other.ChequeNumber) &&
                   PaymentReceived.EqualTo(other.PaymentReceived) && PickupAtContactName.EqualTo(other.PickupAtContactName) &&
                   PickupAtCompanyName.EqualTo(other.PickupAtCompanyName) && PickupAtPhoneNumber.EqualTo(other.PickupAtPhoneNumber) &&
                   PickupAtAddress.EqualTo(other.PickupAtAddress) && DeliverToContactName.EqualTo(other.DeliverToContactName) &&
                   DeliverToCompanyName.EqualTo(other.DeliverToCompanyName) && DeliverToPhoneNumber.EqualTo(other.DeliverToPhoneNumber) &&
                   DeliverToAddress.EqualTo(other.DeliverToAddress) && ThirdPartyContactName.EqualTo(other.ThirdPartyContactName) &&
                   ThirdPartyCompanyName.EqualTo(other.ThirdPartyCompanyName) && ThirdPartyPhoneNumber.EqualTo(other.ThirdPartyPhoneNumber) &&
                   ThirdPartyAddress.EqualTo(other.ThirdPartyAddress) && CompanyId.EqualTo(other.CompanyId) &&
                   ContactId.EqualTo(other.ContactId) && Trackings.EqualTo(other.Trackings) &&
                   ExtraStopCharge.EqualTo(other.ExtraStopCharge) && ExtraStopAddress.EqualTo(other.ExtraStopAddress) &&
                   WaitingTimeSurchargeComment.EqualTo(other.WaitingTimeSurchargeComment) &&
                   SharedToUsers.EqualTo(other.SharedToUsers) && WeightSurchargeComment.EqualTo(other.WeightSurchargeComment) &&
                   IndexStatus.EqualTo(other.IndexStatus);
        }

        public override bool Equals(object obj)
        {
            // Both sides are typed object, so this == is a plain reference comparison. It does not
            // go through the Waybill operators, which themselves call Equals.
            if (obj == (object) this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }

            // Requires the exact same runtime type. A Waybill and an instance of a class derived
            // from it are never equal through this overload, even when every value matches.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // The type check above guarantees this cast succeeds. It also makes the call bind to
            // Equals(Waybill) for the member comparison.
            Waybill o = (Waybill) obj;
            return Equals(o);
        }

        public static bool operator ==(Waybill obj1, Waybill obj2)
        {
            // ReferenceEquals handles the same instance and also both operands null, so null ==
            // null is true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // The casts to object keep these null checks on plain reference comparison instead of
            // this overloaded operator, so it cannot call itself.
            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }

            // Binds to Equals(Waybill), so the exact-type check in Equals(object) is not applied
            // on this path.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Each != is defined as the negation of the matching ==, so the pair stays consistent
        /// whenever == changes.
        /// </summary>
        public static bool operator !=(Waybill obj1, Waybill obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets a Waybill be compared with any object. The last step binds to Equals(object), so
        /// obj2 must have exactly the Waybill runtime type to be equal; comparing with a string,
        /// for example, returns false at that type check.
        /// </summary>
        public static bool operator ==(Waybill obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // obj2 is typed object, so obj2 == null is a plain reference test and does not
            // re-enter the Waybill operators.
            if ((object) obj1 == null || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Waybill obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirror of the operator above with the Waybill on the right. Equals is called on obj2,
        /// the operand known to be a Waybill, which is why obj2 must be checked for null first.
        /// </summary>
        public static bool operator ==(object obj1, Waybill obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || (object) obj2 == null)
            {
                return false;
            }

            // obj1 arrives as object, so this call binds to Equals(object) and applies the
            // exact-type check before comparing members.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Waybill obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Starts from the base hash, passes the running result into GetObjectHashCode for each
        /// property in turn and keeps what comes back. The properties used are the same ones Equals
        /// compares, which keeps equal waybills on equal hashes. Every property is settable, so
        /// changing one can change the hash; a waybill used as a dictionary key or HashSet entry
        /// should not be changed while stored there.
        /// </summary>
        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            result = WaybillNumber.GetObjectHashCode(result);
            result = Date.GetObjectHashCode(result);
            result = Status.GetObjectHashCode(result);
            result = PickupAtTime.GetObjectHashCode(result);
            result = DeliverToTime.GetObjectHashCode(result);
            result = PriceCodePickUp.GetObjectHashCode(result);
            result = PriceCodeDeliverTo.GetObjectHashCode(result);
            result = PriceCodeThirdParty.GetObjectHashCode(result);
            result = ServiceType.GetObjectHashCode(result);
            result = PackageType.GetObjectHashCode(result);
            result = NumberOfPiece.GetObjectHashCode(result);
            result = TotalWeight.GetObjectHashCode(result);
            result = WaitingTimeSurcharge.GetObjectHashCode(result);
            result = Discount.GetObjectHashCode(result);
            // Lists and nested objects are hashed through GetObjectHashCode just like the scalars.
            // Whether their contents count is therefore set by that extension, matching how
            // EqualTo compares them.
            result = Taxes.GetObjectHashCode(result);
            result = Tax.GetObjectHashCode(result);
            result = SpecialInstruction.GetObjectHashCode(result);
            result = WeightSurcharge.GetObjectHashCode(result);
            result = SubTotal.GetObjectHashCode(result);
            result = Total.GetObjectHashCode(result);
            result = AccountCharged.GetObjectHashCode(result);
            result = GasSurcharge.GetObjectHashCode(result);
            result = ChequeNumber.GetObjectHashCode(result);
            result = PaymentReceived.GetObjectHashCode(result);

            result = PickupAtContactName.GetObjectHashCode(result);
            result = PickupAtCompanyName.GetObjectHashCode(result);
            result = PickupAtPhoneNumber.GetObjectHashCode(result);
            result = PickupAtAddress.GetObjectHashCode(result);

            result = DeliverToContactName.GetObjectHashCode(result);
            result = DeliverToCompanyName.GetObjectHashCode(result);
            result = DeliverToPhoneNumber.GetObjectHashCode(result);
            result = DeliverToAddress.GetObjectHashCode(result);

            result = ThirdPartyContactName.GetObjectHashCode(result);
            result = ThirdPartyCompanyName.GetObjectHashCode(result);
            result = ThirdPartyPhoneNumber.GetObjectHashCode(result);
            result = ThirdPartyAddress.GetObjectHashCode(result);

            result = CompanyId.GetObjectHashCode(result);
            result = ContactId.GetObjectHashCode(result);
            result = Trackings.GetObjectHashCode(result);
            result = ExtraStopCharge.GetObjectHashCode(result);
            result = ExtraStopAddress.GetObjectHashCode(result);
            result = WaitingTimeSurchargeComment.GetObjectHashCode(result);
            // WeightSurchargeComment and SharedToUsers come in the opposite order to Equals. Order
            // changes only the resulting number, not whether the hash agrees with Equals, since
            // both cover the same properties.
            result = WeightSurchargeComment.GetObjectHashCode(result);
            result = SharedToUsers.GetObjectHashCode(result);
            result = IndexStatus.GetObjectHashCode(result);
            // The result depends on the base hash as well. Two waybills whose base entities hash
            // differently get different results even if every property here matches.
            return result;
        }

        #endregion
    }
}

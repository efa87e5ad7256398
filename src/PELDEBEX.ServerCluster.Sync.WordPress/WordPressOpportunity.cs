using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	using Object = System.Object;
	/// <summary>
	/// <para> The WordPress Opportunity Class. </para>
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressOpportunity : WordPressEntityWithExtension, IEquatable<WordPressOpportunity>
	{
		private String name;

		/// <summary>
		/// <para> The Name. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "Name")]
		public String Name
		{
			get { return name; }
			set { name = value; }
		}

		private String comments;

		/// <summary>
		/// <para> The Comments. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "Comments")]
		public String Comments
		{
			get { return comments; }
			set { comments = value; }
		}

		/// <summary>
		/// Stored as a plain Int32. Its unit and valid range are not checked here.
		/// </summary>
		private Int32 popupReminderTime;

		/// <summary>
		/// <para> The Popup Reminder Time. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "PopupReminderTime")]
		public Int32 PopupReminderTime
		{
			get { return popupReminderTime; }
			set { popupReminderTime = value; }
		}

		private String popupReminderType;

		/// <summary>
		/// <para> The Popup Reminder Type. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "PopupReminderType")]
		public String PopupReminderType
		{
			get { return popupReminderType; }
			set { popupReminderType = value; }
		}

		private Int32 emailReminderTime;

		/// <summary>
		/// <para> The Email Reminder Time. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "EmailReminderTime")]
		public Int32 EmailReminderTime
		{
			get { return emailReminderTime; }
			set { emailReminderTime = value; }
		}

		private String emailReminderType;

		/// <summary>
		/// <para> The Email Reminder Type. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "EmailReminderType")]
		public String EmailReminderType
		{
			get { return emailReminderType; }
			set { emailReminderType = value; }
		}

		/// <summary>
		/// Kept as a separate nullable date. It is mapped with the NullableDate data type, so a
		/// null value stays distinct from any real date.
		/// </summary>
		private DateTime? expiryDate;

		/// <summary>
		/// <para> The Expiry Date. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "ExpiryDate", DataType = WordPressDataType.NullableDate)]
		public DateTime? ExpiryDate
		{
			get { return expiryDate; }
			set { expiryDate = value; }
		}

		/// <summary>
		/// Only the time part is meant to travel, in 24-hour form without seconds. The date part of
		/// this DateTime is not what is mapped.
		/// </summary>
		private DateTime? expiryTime;

		/// <summary>
		/// <para> The Expiry Time. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "ExpiryTime", DataType = WordPressDataType.NullableTimeWithoutSecond24)]
		public DateTime? ExpiryTime
		{
			get { return expiryTime; }
			set { expiryTime = value; }
		}

		private DateTime? followUpDate;

		/// <summary>
		/// <para> The Follow Up Date. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "FollowUpDate", DataType = WordPressDataType.NullableDate)]
		public DateTime? FollowUpDate
		{
			get { return followUpDate; }
			set { followUpDate = value; }
		}

		/// <summary>
		/// Same time-only, 24-hour, no-seconds mapping as ExpiryTime.
		/// </summary>
		private DateTime? followUpTime;

		/// <summary>
		/// <para> The Follow Up Time. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "FollowUpTime", DataType = WordPressDataType.NullableTimeWithoutSecond24)]
		public DateTime? FollowUpTime
		{
			get { return followUpTime; }
			set { followUpTime = value; }
		}

		/// <summary>
		/// Id of a stage record, mapped as a plain number. Zero is not treated specially here.
		/// </summary>
		private Int64 stageId;

		/// <summary>
		/// <para> The Stage. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "StageId")]
		public Int64 StageId
		{
			get { return stageId; }
			set { stageId = value; }
		}

		private Int64 typeId;

		/// <summary>
		/// <para> The Type. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "TypeId")]
		public Int64 TypeId
		{
			get { return typeId; }
			set { typeId = value; }
		}

		private Int64 currencyId;

		/// <summary>
		/// <para> The Currency. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "CurrencyId")]
		public Int64 CurrencyId
		{
			get { return currencyId; }
			set { currencyId = value; }
		}

		/// <summary>
		/// Decimal equality below compares numeric value, so 1.0 and 1.00 count as equal.
		/// </summary>
		private Decimal saleAmount;

		/// <summary>
		/// <para> The Sale Amount. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "SaleAmount")]
		public Decimal SaleAmount
		{
			get { return saleAmount; }
			set { saleAmount = value; }
		}

		/// <summary>
		/// Int32 with no bounds check in this class.
		/// </summary>
		private Int32 probability;

		/// <summary>
		/// <para> The Probability Of Closing. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "Probability")]
		public Int32 Probability
		{
			get { return probability; }
			set { probability = value; }
		}

		/// <summary>
		/// Each of the eight custom fields maps to its own fixed admin label. Adding or removing
		/// one means updating Equals and GetHashCode too.
		/// </summary>
		private String customField1;

		/// <summary>
		/// <para> The custom field 1. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "CustomField1")]
		public String CustomField1 { get => customField1; set => customField1 = value; }

		private String customField2;

		/// <summary>
		/// <para> The custom field 2. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "CustomField2")]
		public String CustomField2 { get => customField2; set => customField2 = value; }

		private String customField3;

		/// <summary>
		/// <para> The custom field 3. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "CustomField3")]
		public String CustomField3 { get => customField3; set => customField3 = value; }

		private String customField4;

		/// <summary>
		/// <para> The custom field 4. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "CustomField4")]
		public String CustomField4 { get => customField4; set => customField4 = value; }

		private String customField5;

		/// <summary>
		/// <para> The custom field 5. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "CustomField5")]
		public String CustomField5 { get => customField5; set => customField5 = value; }

		private String customField6;

		/// <summary>
		/// <para> The custom field 6. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "CustomField6")]
		public String CustomField6 { get => customField6; set => customField6 = value; }

		private String customField7;

		/// <summary>
		/// <para> The custom field 7. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "CustomField7")]
		public String CustomField7 { get => customField7; set => customField7 = value; }

		private String customField8;

		/// <summary>
		/// <para> The custom field 8. </para>
		/// </summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "CustomField8")]
		public String CustomField8 { get => customField8; set => customField8 = value; }

		/// <summary>
		/// <para> Returns a value indicating whether this instance is equal to a specified object. </para>
		/// </summary>
		/// <param name="other"> The other object. </param>
		/// <returns> The result. </returns>
		public Boolean Equals(WordPressOpportunity other)
		{
			// Inherited entity fields must match before any opportunity field is compared.
			if (!base.Equals(other))
			{
				return false;
			}

			// Compares every mapped field. The nullable dates and times compare equal when both
			// are null, and unequal when only one side has a value.
			return Name == other.Name
			       && Comments == other.Comments
			       && PopupReminderTime == other.PopupReminderTime
			       && PopupReminderType == other.PopupReminderType
			       && EmailReminderTime == other.EmailReminderTime
			       && EmailReminderType == other.EmailReminderType
			       && ExpiryDate == other.ExpiryDate
			       && ExpiryTime == other.ExpiryTime
			       && FollowUpDate == other.FollowUpDate
			       && FollowUpTime == other.FollowUpTime
			       && StageId == other.StageId
			       && TypeId == other.TypeId
			       && CurrencyId == other.CurrencyId
			       && SaleAmount == other.SaleAmount
			       && Probability == other.Probability
			       && CustomField1 == other.CustomField1
			       && CustomField2 == other.CustomField2
			       && CustomField3 == other.CustomField3
			       && CustomField4 == other.CustomField4
			       && CustomField5 == other.CustomField5
			       && CustomField6 == other.CustomField6
			       && CustomField7 == other.CustomField7
			       && CustomField8 == other.CustomField8;
		}

		/// <summary>
		/// <para> Returns a value indicating whether this instance is equal to a specified object. </para>
		/// </summary>
		/// <param name="obj"> The object. </param>
		/// <returns> The result. </returns>
		public override Boolean Equals(Object obj)
		{
			if (ReferenceEquals(obj, this))
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Exact runtime type match, so subclasses never compare equal to this type.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			var other = (WordPressOpportunity) obj;
			return Equals(other);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(WordPressOpportunity obj1, WordPressOpportunity obj2)
		{
			// Same instance, or both null, gives true.
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// One side null and the other not gives false.
			if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null)))
			{
				return false;
			}

			return obj1.Equals(obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are not equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator !=(WordPressOpportunity obj1, WordPressOpportunity obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(WordPressOpportunity obj1, Object obj2)
		{
			// Used when the right operand is typed as Object. It behaves like the typed overload.
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null)))
			{
				return false;
			}

			return obj1.Equals(obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are not equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator !=(WordPressOpportunity obj1, Object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(Object obj1, WordPressOpportunity obj2)
		{
			// Left-Object mirror. It delegates to Equals on the non-null typed operand.
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}

			if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null)))
			{
				return false;
			}

			return obj2.Equals(obj1);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are not equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator !=(Object obj1, WordPressOpportunity obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Serves as the default hash function. </para>
		/// </summary>
		/// <returns> The result. </returns>
		public override Int32 GetHashCode()
		{
			// Each field is mixed into the running hash in a fixed order. The field list must stay
			// the same as in Equals, or equal objects could hash differently.
			Int32 hash = base.GetHashCode();
			hash = Name.GetObjectHashCode(hash);
			hash = Comments.GetObjectHashCode(hash);
			hash = PopupReminderTime.GetObjectHashCode(hash);
			hash = PopupReminderType.GetObjectHashCode(hash);
			hash = EmailReminderTime.GetObjectHashCode(hash);
			hash = EmailReminderType.GetObjectHashCode(hash);
			hash = ExpiryDate.GetObjectHashCode(hash);
			hash = ExpiryTime.GetObjectHashCode(hash);
			hash = FollowUpDate.GetObjectHashCode(hash);
			hash = FollowUpTime.GetObjectHashCode(hash);
			hash = StageId.GetObjectHashCode(hash);
			hash = TypeId.GetObjectHashCode(hash);
			hash = CurrencyId.GetObjectHashCode(hash);
			hash = SaleAmount.GetObjectHashCode(hash);
			hash = Probability.GetObjectHashCode(hash);
			hash = CustomField1.GetObjectHashCode(hash);
			hash = CustomField2.GetObjectHashCode(hash);
			hash = CustomField3.GetObjectHashCode(hash);
			hash = CustomField4.GetObjectHashCode(hash);
			hash = CustomField5.GetObjectHashCode(hash);
			hash = CustomField6.GetObjectHashCode(hash);
			hash = CustomField7.GetObjectHashCode(hash);
			// Last of the mapped fields, in the same order as the comparison in Equals.
			hash = CustomField8.GetObjectHashCode(hash);

			return hash;
		}
	}
}

using PELDEBEX.ServerCluster.Object;
using System;
using System.Runtime.Serialization;
//+:cnd:noEmit
//%using
using PELDEBEX.ServerCluster.Object;

// ReSharper disable CheckNamespace
namespace PELDEBEX.ServerCluster.Module
// ReSharper restore CheckNamespace
{
	//%Region 1:DataObject Declaration
	//%Documentor
	/** 	<summary>
     *  Partial generated entity class representing a InvoiceProduct class object serializable instance.
     *  Generated from [Jalrinex.Accounting.Tasks.A.Instances.AC_Invoice_Product]
     *  </summary>
     *  <remarks>
     *  	Date of Entity Model : 2015-12-21 10:01:02
     *  </remarks>
     */
	[Serializable]
	[DataContract]
    //%:Documentator
    [ItemAttribute("InvoiceProduct", false)]
    public class InvoiceProduct : ObjectBase, IEquatable<InvoiceProduct>, IOrderIndex, IName
    //%:Region
    {
		//%_body_begin

        //%Region 3:Properties
        #region Properties

		//%Field Description generation for "Name"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.Name] in project [Accounting]:
			* 	Name
			* 	</br>
			*	Specification:
			* 	[Add-long-description-here].
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
		[DataMember]
		[Field("Name")]
        public string Name
		{
			get;
			set;
		}
        
		//%Field Description generation for "Description"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.Description] in project [Accounting]:
			* 	Description
			* 	</br>
			*	Specification:
			* 	[Add-long-description-here].
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
        [Field("Description")]
		[DataMember]
        public string Description
        {
            get;
            set;
        }
        
		//%Field Description generation for "UnitPrice"
		/** 	<summary>
			*	Request for properties [Instances.AC_Invoice_Product.Fields.UPrice] in project [Accounting]:
			* 	UnitPrice
			* 	</br>
			*	Specification:
			* 	Unit Price.
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
        [Field("UnitPrice")]
		[DataMember]
        public decimal UnitPrice
        {
            get;
            set;
        }
        
		//%Field Description generation for "ImageId"
		/** 	<summary>
			*	Request for properties [Instances.AC_Invoice_Product.Fields.IMAGE] in project [Accounting]:
			* 	ImageId
			* 	</br>
			*	Specification:
			* 	[Add-long-description-here].
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
        [Field("ImageId")]
		[DataMember]
        public Guid ImageId
        {
            get;
            set;
        }   
        
		//%Field Description generation for "OrderIndex"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.OrderIndex] in project [Accounting]:
			* 	OrderIndex
			* 	</br>
			*	Specification:
			* 	[Add-long-description-here].
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
        [Field("OrderIndex")]
		[DataMember]
        public Int32 OrderIndex
        {
            get;
            set;
        }

        #endregion


        #region Overrides
        /// <summary>
        /// ToString returns Name unchanged, so it gives null when Name is unset.
        /// </summary>
        public override string ToString()
        {
			return Name;
        }

		#region Equatable

		/// <summary>
		/// All five own fields take part after the base check. A change to any of them makes the
		/// product unequal.
		/// </summary>
		public bool Equals(InvoiceProduct other)
		{
			var ret = base.Equals(other);
			if (!ret)
				return false;
			bool bComparer;


			// Name and Description use ordinal string ==. Null equals only null.
			bComparer = this.Name == other.Name;
			if (!bComparer.Equals(true))
				return false;
			bComparer = this.Description == other.Description;
			if (!bComparer.Equals(true))
				return false;
			// Decimal equality ignores trailing zeros: 2.50m equals 2.5m.
			bComparer = this.UnitPrice == other.UnitPrice;
			if (!bComparer.Equals(true))
				return false;
			// ImageId is compared as a value. An unset id equals another unset id.
			bComparer = this.ImageId == other.ImageId;
			if (!bComparer.Equals(true))
				return false;
			bComparer = this.OrderIndex == other.OrderIndex;
			if (!bComparer.Equals(true))
				return false;

			return true;
		}
		
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
				return true;

			if (ReferenceEquals(null, obj))
				return false;

			// The exact-type rule means InvoiceProductHistory instances never equal an
			// InvoiceProduct.
			if (obj.GetType() != GetType())
				return false;


			var _other = (InvoiceProduct) obj;
			return Equals(_other);
		}

		public static bool operator ==(InvoiceProduct obj1, InvoiceProduct obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null))
				return false;

			if (ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(InvoiceProduct obj1, InvoiceProduct obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(InvoiceProduct obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(null, obj1))
				return false;

			if (ReferenceEquals(null, obj2))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(InvoiceProduct obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, InvoiceProduct obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(null, obj1))
				return false;

			if (ReferenceEquals(null, obj2))
				return false;

			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, InvoiceProduct obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Hash and Equals use the same five fields. The order here sets the hash value, so keep
		/// both lists in step.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = base.GetHashCode();
			unchecked
			{
			// The string fields go through GetObjectHashCode, which handles a null Name or
			// Description.
			hashCode = (hashCode* 397) ^ Utils.Common.EquatableUtils.GetObjectHashCode(Name);
			hashCode = (hashCode* 397) ^ Utils.Common.EquatableUtils.GetObjectHashCode(Description);
			hashCode = (hashCode* 397) ^ UnitPrice.GetHashCode();
			hashCode = (hashCode* 397) ^ ImageId.GetHashCode();
			hashCode = (hashCode* 397) ^ OrderIndex.GetHashCode();

				return hashCode;
			}
		}
		#endregion
		#endregion
		//%_body_end
	}
}

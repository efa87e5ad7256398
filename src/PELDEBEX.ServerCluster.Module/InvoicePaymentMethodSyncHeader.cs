//+:cnd:noEmit
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// Synchronization header data object partial class associated with the Origin [InvoicePaymentMethod].
	/// Generated from [Jalrinex.Accounting.Tasks.I.DataObjects.SyncSlave]
	/// DataObject Sync Header entity class instance.
	/// For the full featured entity object instance for this entity [InvoicePaymentMethod]
	/// See the class [InvoicePaymentMethod]
	/// </summary>
	/// <remarks>
	/// Date of Entity Model : 2015-12-21 10:01:02
	/// </remarks>
	[Serializable]
	[DataContract]
	public class InvoicePaymentMethodSyncHeader : GuidIdSyncHeader
	{
		//+:cnd:noEmit

		#region DataMember Fields

		[DataMember]
		public string Name
		{
			get; set;
		}
		
		#endregion

		#region Equatables

		/// <summary>
		/// The GuidIdSyncHeader comparison must pass first. Only Name is added on top of it.
		/// </summary>
		public bool Equals(InvoicePaymentMethodSyncHeader other)
		{
			var ret = base.Equals(other);
			if (!ret)
				return false;
			bool bComparer;
			
			
			// IsObjectEqual is used, not ==. It is also used for the matching hash, so null
			// handling follows that helper.
			bComparer = Utils.Common.EquatableUtils.IsObjectEqual(Name, other.Name);
			if (!bComparer)
				return false;

			return true;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
				return true;

			if (ReferenceEquals(null, obj))
				return false;

			// Exact type match is required, so headers of different entities are never equal even
			// when their base fields match.
			if (obj.GetType() != GetType())
				return false;
			
			var _other = (InvoicePaymentMethodSyncHeader)obj;
			return Equals(_other);
		}

		public static bool operator==(InvoicePaymentMethodSyncHeader obj1, InvoicePaymentMethodSyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			//Left Hand operrand is NULL
			if (ReferenceEquals(obj1, null))
				return false;

			//Right Hand operrand is null
			if (ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(InvoicePaymentMethodSyncHeader obj1, InvoicePaymentMethodSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(InvoicePaymentMethodSyncHeader obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			//Left Hand operrand is NULL
			if (ReferenceEquals(null, obj1))
				return false;

			//Right Hand operrand is null
			if (ReferenceEquals(null, obj2))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(InvoicePaymentMethodSyncHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, InvoicePaymentMethodSyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			//Left Hand operrand is NULL
			if (ReferenceEquals(null, obj1))
				return false;

			//Right Hand operrand is null
			if (ReferenceEquals(null, obj2))
				return false;

			// The typed right operand performs the comparison, so this class's Equals decides the
			// result.
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, InvoicePaymentMethodSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// The hash extends the base header hash with Name only, matching the fields Equals
		/// compares.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = base.GetHashCode();
			unchecked
			{
				hashCode = (hashCode * 397) ^ Utils.Common.EquatableUtils.GetObjectHashCode(Name);

				return hashCode;
			}
		}

		#endregion

		//+:cnd:noEmit
	}
}

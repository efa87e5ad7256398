/*
 * Extends PhoneCaptureConfiguration with an OriginalId and an AccessOperation under IHistoryBase.
 * Equality and hashing take the configuration results and add these two members.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[DataContract]
	public class PhoneCaptureConfigurationHistory : PhoneCaptureConfiguration, IHistoryBase
	{
		private Guid _OriginalId;

		[DataMember()]
		public Guid OriginalId
		{
			get => _OriginalId;
			set => _OriginalId = value;
		}

		private AccessOperation _Operation;

		[DataMember]
		public AccessOperation Operation
		{
			get => _Operation;
			set => _Operation = value;
		}
		/// <summary>
		/// 比较出相对对象的差异
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(PhoneCaptureConfigurationHistory other)
		{
			// The cast binds PhoneCaptureConfiguration's typed Equals, covering ObjectBase state
			// and the three timestamps before OriginalId and Operation are checked.
			if (!base.Equals((PhoneCaptureConfiguration)other))
			{
				return false;
			}

			return OriginalId == other.OriginalId && Operation == other.Operation;
		}

		public override bool Equals(object obj)
		{
			if (obj == (object)this)
			{
				return true;
			}

			if (obj == null)
			{
				return false;
			}

			// Exact type match ensures the cast below succeeds and that the
			// PhoneCaptureConfigurationHistory overload is the one called.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			var o = (PhoneCaptureConfigurationHistory)obj;
			return Equals(o);
		}

		public static bool operator == (PhoneCaptureConfigurationHistory obj1, PhoneCaptureConfigurationHistory obj2)
		{
			if ((object)obj1 == (object)obj2)
			{
				return true;
			}

			if ((object)obj1 == null || (object)obj2 == null)
			{
				return false;
			}

			return obj1.Equals(obj2);
		}

		public static bool operator != (PhoneCaptureConfigurationHistory obj1, PhoneCaptureConfigurationHistory obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (PhoneCaptureConfigurationHistory obj1, object obj2)
		{
			if ((object)obj1 == obj2)
			{
				return true;
			}

			if ((object)obj1 == null || obj2 == null)
			{
				return false;
			}

			return obj1.Equals(obj2);
		}

		public static bool operator != (PhoneCaptureConfigurationHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (object obj1, PhoneCaptureConfigurationHistory obj2)
		{
			if (obj1 == (object)obj2)
			{
				return true;
			}

			if (obj1 == null || (object)obj2 == null)
			{
				return false;
			}

			// Swapped operands let this type's Equals(object) decide, so an operand of any other
			// type gives false.
			return obj2.Equals(obj1);
		}

		public static bool operator != (object obj1, PhoneCaptureConfigurationHistory obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// 哈希函数
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Same 397 fold as the other history types. For example, base hash 5, OriginalId hash
			// 3 and Operation hash 0 give (1985 ^ 3)*397 ^ 0 = 788442.
			return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
		}
	}
}

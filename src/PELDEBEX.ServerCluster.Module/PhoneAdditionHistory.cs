/*
 * Extends PhoneAddition with an OriginalId and an AccessOperation under IHistoryBase. Equality and
 * hashing take the PhoneAddition results and add these two members.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[DataContract]
	public class PhoneAdditionHistory : PhoneAddition, IHistoryBase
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
		public bool Equals(PhoneAdditionHistory other)
		{
			// The cast selects PhoneAddition's typed Equals, which compares ObjectBase state and
			// the seven addition fields without any runtime type check.
			if (!base.Equals((PhoneAddition)other))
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

			// Exact type check, so a history never equals a plain PhoneAddition here; the cast
			// below then binds the PhoneAdditionHistory overload.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			var o = (PhoneAdditionHistory)obj;
			return Equals(o);
		}

		public static bool operator == (PhoneAdditionHistory obj1, PhoneAdditionHistory obj2)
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

		public static bool operator != (PhoneAdditionHistory obj1, PhoneAdditionHistory obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (PhoneAdditionHistory obj1, object obj2)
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

		public static bool operator != (PhoneAdditionHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (object obj1, PhoneAdditionHistory obj2)
		{
			if (obj1 == (object)obj2)
			{
				return true;
			}

			if (obj1 == null || (object)obj2 == null)
			{
				return false;
			}

			return obj2.Equals(obj1);
		}

		public static bool operator != (object obj1, PhoneAdditionHistory obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// 哈希函数
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Folds two values into the base hash by multiplying by 397 and then XORing, wrapping
			// on overflow in an unchecked context. For example, base hash 1, OriginalId hash 0 and
			// Operation hash 2 give (1*397 ^ 0)*397 ^ 2 = 157611.
			return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
		}
	}
}

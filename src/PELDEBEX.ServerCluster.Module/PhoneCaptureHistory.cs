/*
 * Extends PhoneCapture with an OriginalId and an AccessOperation under IHistoryBase. Its equality
 * is PhoneCapture's (ObjectBase state plus PhoneId) followed by these two members, and its hash
 * folds them into PhoneCapture's hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[DataContract]
	public class PhoneCaptureHistory : PhoneCapture, IHistoryBase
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
		public bool Equals(PhoneCaptureHistory other)
		{
			// The cast picks PhoneCapture's typed Equals, which skips the runtime type check, so
			// the exact-type rule rests on Equals(object) below.
			if (!base.Equals((PhoneCapture)other))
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

			// Comparing with a plain PhoneCapture, or any other type, returns false here even when
			// PhoneId and base state match.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			var o = (PhoneCaptureHistory)obj;
			return Equals(o);
		}

		public static bool operator == (PhoneCaptureHistory obj1, PhoneCaptureHistory obj2)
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

		public static bool operator != (PhoneCaptureHistory obj1, PhoneCaptureHistory obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Reached when the right operand is typed as object; Equals(object) then applies the exact
		/// type check.
		/// </summary>
		public static bool operator == (PhoneCaptureHistory obj1, object obj2)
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

		public static bool operator != (PhoneCaptureHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (object obj1, PhoneCaptureHistory obj2)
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

		public static bool operator != (object obj1, PhoneCaptureHistory obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// 哈希函数
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Multiply-by-397-then-XOR fold; for example, a base hash of 1 with OriginalId and
			// Operation hashes of 0 gives 157609.
			return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
		}
	}
}

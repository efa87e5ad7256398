/*
 * ObjectBase subclass holding one string, PhoneId, with value equality. Equals and GetHashCode
 * first use ObjectBase's result and then add PhoneId, and the == and != overloads handle
 * references and nulls before deferring to Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[Item("PhoneCapture")]
	[DataContract]
	public class PhoneCapture : ObjectBase, IEquatable<PhoneCapture>
	{
		private string _PhoneId;

		[Field("PhoneId"), DataMember()]
		public string PhoneId
		{
			get => _PhoneId;
			set => _PhoneId = value;
		}

		/// <summary>
		/// 比较出相对对象的差异
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(PhoneCapture other)
		{
			if (!base.Equals((ObjectBase)other))
			{
				return false;
			}

			// String == is ordinal and case-sensitive; two null PhoneIds match.
			return PhoneId == other.PhoneId;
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

			// Exact runtime-type match, so a PhoneCaptureHistory is never equal to a PhoneCapture
			// here.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			var o = (PhoneCapture)obj;
			return Equals(o);
		}

		public static bool operator == (PhoneCapture obj1, PhoneCapture obj2)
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

		public static bool operator != (PhoneCapture obj1, PhoneCapture obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (PhoneCapture obj1, object obj2)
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

		public static bool operator != (PhoneCapture obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (object obj1, PhoneCapture obj2)
		{
			if (obj1 == (object)obj2)
			{
				return true;
			}

			if (obj1 == null || (object)obj2 == null)
			{
				return false;
			}

			// Operands are swapped so the PhoneCapture side's Equals(object) decides.
			return obj2.Equals(obj1);
		}

		public static bool operator != (object obj1, PhoneCapture obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// 哈希函数
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Unlike PhoneAddition, PhoneId's hash is taken without a seed and XORed into the base
			// hash times 397; for example, a base hash of 2 gives 794 ^ PhoneId's hash.
			return (base.GetHashCode() * 397) ^ PhoneId.GetObjectHashCode();
		}

	}
}

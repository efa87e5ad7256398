/*
 * Serializable header record holding ids, endpoints, caller text and structured caller, times,
 * disposition, status and a skip flag. It is not an ObjectBase and has no Item, Field or
 * DataContract attributes. Equals and GetHashCode cover every member except IsSkipped, so marking
 * a header skipped leaves its equality and hash unchanged. The == and != overloads treat two nulls
 * as equal and one null as unequal before deferring to Equals.
 */
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	public class PhoneHeader : IEquatable<PhoneHeader>
	{
		private string _UniqueId;

		public string UniqueId
		{
			get => _UniqueId;
			set => _UniqueId = value;
		}

		private string _Source;

		public string Source
		{
			get => _Source;
			set => _Source = value;
		}

		private string _Destination;

		public string Destination
		{
			get => _Destination;
			set => _Destination = value;
		}

		private string _Clid;

		/// <summary>
		/// 原     字符串
		/// </summary>
		public string Clid
		{
			get => _Clid;
			set => _Clid = value;
		}

		private Caller _Caller;

		/// <summary>
		/// 结构化主叫
		/// </summary>
		public Caller Caller
		{
			get => _Caller;
			set => _Caller = value;
		}

		private DateTime _StartTime;

		public DateTime StartTime
		{
			get => _StartTime;
			set => _StartTime = value;
		}

		private DateTime _EndTime;

		public DateTime EndTime
		{
			get => _EndTime;
			set => _EndTime = value;
		}

		private string _Disposition;

		public string Disposition
		{
			get => _Disposition;
			set => _Disposition = value;
		}

		private PhoneStatus _Status;

		public PhoneStatus Status
		{
			get => _Status;
			set => _Status = value;
		}
		private bool _IsSkipped;

		/// <summary>
		/// 跳过本记录，不再处理
		/// </summary>
		public bool IsSkipped
		{
			get => _IsSkipped;
			set => _IsSkipped = value;
		}

		public bool Equals(PhoneHeader other)
		{
			if ((System.Object)other == (System.Object)this)
			{
				return true;
			}

			// If parameter is null return false.
			if ((System.Object)other == (PhoneHeader)null)
			{
				return false;
			}

			// Strings compare ordinally and case-sensitively and DateTimes by ticks; Caller and
			// Status go through their own types' == operators.
			return UniqueId == other.UniqueId && Source == other.Source && Destination == other.Destination && Clid == other.Clid && this.Caller == other.Caller
							&& StartTime == other.StartTime && EndTime == other.EndTime && Disposition == other.Disposition && Status == other.Status;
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

			// Exact type check keeps instances of any derived type from comparing equal to a
			// PhoneHeader.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			var o = (PhoneHeader)obj;
			return Equals(o);
		}

		/// <summary>
		/// 哈希函数
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Nine values fold left to right, each step multiplying by 397 and XORing in the next
			// hash, starting from UniqueId's unseeded hash. For example, a first term of 1 and a
			// StartTime hash of 0 give 397 before the next step.
			return (((((((UniqueId.GetObjectHashCode() * 397 ^ StartTime.GetHashCode()) * 397 ^ EndTime.GetHashCode()) * 397 ^ Source.GetObjectHashCode()) * 397
							^ Destination.GetObjectHashCode()) * 397 ^ Clid.GetObjectHashCode()) * 397 ^ this.Caller.GetObjectHashCode()) * 397 ^ Disposition.GetObjectHashCode()) * 397 ^ Status.GetHashCode();
		}

		public static bool operator == (PhoneHeader obj1, PhoneHeader obj2)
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

		public static bool operator != (PhoneHeader obj1, PhoneHeader obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (PhoneHeader obj1, object obj2)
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

		public static bool operator != (PhoneHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (object obj1, PhoneHeader obj2)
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

		public static bool operator != (object obj1, PhoneHeader obj2)
		{
			return !(obj1 == obj2);
		}
	}
}

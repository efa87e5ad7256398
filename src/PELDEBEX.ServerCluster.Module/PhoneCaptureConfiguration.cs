/*
 * ObjectBase subclass keeping three DateTime values, last-sync times for phones, recordings and
 * voicemail, each marked with both Field and DataMember. Equals and GetHashCode cover the same
 * three timestamps after the base result. The == and != overloads resolve reference and null cases
 * before calling Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[DataContract]
	[Item("PhoneCaptureConfiguration")]
	public class PhoneCaptureConfiguration : ObjectBase, IEquatable<PhoneCaptureConfiguration>
	{
		/// <summary>
		/// A DateTime never assigned holds DateTime.MinValue, the struct's default.
		/// </summary>
		private DateTime _PhoneLastSyncTime;

		[Field("PhoneLastSyncTime"), DataMember()]
		public DateTime PhoneLastSyncTime
		{
			get => _PhoneLastSyncTime;
			set => _PhoneLastSyncTime = value;
		}

		private DateTime _RecordingLastSyncTime;

		[Field("RecordingLastSyncTime"), DataMember()]
		public DateTime RecordingLastSyncTime
		{
			get => _RecordingLastSyncTime;
			set => _RecordingLastSyncTime = value;
		}

		private DateTime _VoicemailLastSyncTime;

		[Field("VoicemailLastSyncTime"), DataMember()]
		public DateTime VoicemailLastSyncTime
		{
			get => _VoicemailLastSyncTime;
			set => _VoicemailLastSyncTime = value;
		}
		/// <summary>
		/// 比较出相对对象的差异
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(PhoneCaptureConfiguration other)
		{
			if (!base.Equals((ObjectBase)other))
			{
				return false;
			}

			// DateTime == compares ticks only and ignores Kind, so a UTC and a local value with
			// the same ticks count as equal.
			return PhoneLastSyncTime == other.PhoneLastSyncTime && RecordingLastSyncTime == other.RecordingLastSyncTime && VoicemailLastSyncTime == other.VoicemailLastSyncTime;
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

			// Exact type check; an instance of the history subclass never equals a plain
			// configuration here.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			var o = (PhoneCaptureConfiguration)obj;
			return Equals(o);
		}

		public static bool operator == (PhoneCaptureConfiguration obj1, PhoneCaptureConfiguration obj2)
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

		public static bool operator != (PhoneCaptureConfiguration obj1, PhoneCaptureConfiguration obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (PhoneCaptureConfiguration obj1, object obj2)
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

		public static bool operator != (PhoneCaptureConfiguration obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (object obj1, PhoneCaptureConfiguration obj2)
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

		public static bool operator != (object obj1, PhoneCaptureConfiguration obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// 哈希函数
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Three multiply-by-397-then-XOR steps fold the timestamps in the same order Equals
			// lists them. For example, base 0 with hashes 1, 0 and 0 gives ((0 ^ 1)*397 ^ 0)*397 ^
			// 0 = 157609.
			return ((base.GetHashCode() * 397 ^ PhoneLastSyncTime.GetHashCode()) * 397 ^ RecordingLastSyncTime.GetHashCode()) * 397 ^ VoicemailLastSyncTime.GetHashCode();
		}

	}

}

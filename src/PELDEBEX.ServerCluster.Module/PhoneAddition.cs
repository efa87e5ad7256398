/*
 * Holds the extra values kept with a record as an ObjectBase subclass with value equality. These
 * are two binary-file ids, a stage id, two flags, a comment, a name and an index status. Equals
 * and GetHashCode both start from ObjectBase's own result and then add the same seven fields, so
 * the pair stays consistent for sets and dictionaries. The == and != overloads settle reference
 * and null cases first, then hand off to Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[Item("PhoneAddition")]
	[DataContract]
	public class PhoneAddition : ObjectBase, IEquatable<PhoneAddition>
	{
		private Guid _RecordingBinaryFileId;

		[Field("RecordingBinaryFileId"), DataMember()]
		public Guid RecordingBinaryFileId
		{
			get => _RecordingBinaryFileId;
			set => _RecordingBinaryFileId = value;
		}

		private Guid _VoicemailBinaryFileId;

		[Field("VoicemailBinaryFileId"), DataMember()]
		public Guid VoicemailBinaryFileId
		{
			get => _VoicemailBinaryFileId;
			set => _VoicemailBinaryFileId = value;
		}
		private Guid _StageId;

		/// <summary>
		/// StageId has Field but no DataMember, so data-contract serialization leaves it out, yet
		/// it still counts in Equals and GetHashCode.
		/// </summary>
		[Field("StageId")]
		public Guid StageId
		{
			get => _StageId;
			set => _StageId = value;
		}

		private bool _IsKnown;

		[Field("IsKnown"), DataMember()]
		public bool IsKnown
		{
			get => _IsKnown;
			set => _IsKnown = value;
		}

		private bool _HasComment;

		[Field("HasComment"), DataMember()]
		public bool HasComment
		{
			get => _HasComment;
			set => _HasComment = value;
		}

		private string _Comment;

		[Field("Comment"), DataMember()]
		public string Comment
		{
			get => _Comment;
			set => _Comment = value;
		}

		private string _Name;

		/// <summary>
		/// Name has DataMember but no Field, and neither Equals nor GetHashCode reads it, so
		/// instances differing only in Name compare equal.
		/// </summary>
		[DataMember()]
		public string Name
		{
			get => _Name;
			set => _Name = value;
		}

		private IndexStatus _IndexStatus;

		[DataMember()]
		public IndexStatus IndexStatus
		{
			get => _IndexStatus;
			set => _IndexStatus = value;
		}

		/// <summary>
		/// 比较出相对对象的差异
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(PhoneAddition other)
		{
			// Base state is compared first; if it differs, none of the fields below is read.
			if (!base.Equals((ObjectBase)other))
			{
				return false;
			}

			// StageId goes through the EqualTo helper while the rest use ==; Comment is an
			// ordinal, case-sensitive compare in which two nulls match.
			return RecordingBinaryFileId == other.RecordingBinaryFileId && VoicemailBinaryFileId == other.VoicemailBinaryFileId && IsKnown == other.IsKnown
								&& HasComment == other.HasComment && Comment == other.Comment && IndexStatus == other.IndexStatus && StageId.EqualTo(other.StageId);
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

			// Exact type match, so a PhoneAdditionHistory never equals a plain PhoneAddition on
			// this path, even with identical fields.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			var o = (PhoneAddition)obj;
			return Equals(o);
		}

		public static bool operator == (PhoneAddition obj1, PhoneAddition obj2)
		{
			// Casting to object forces a reference compare and avoids recursing into this
			// operator; two nulls are equal, one null is not.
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

		public static bool operator != (PhoneAddition obj1, PhoneAddition obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (PhoneAddition obj1, object obj2)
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

		public static bool operator != (PhoneAddition obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator == (object obj1, PhoneAddition obj2)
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

		public static bool operator != (object obj1, PhoneAddition obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// 哈希函数
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Each GetObjectHashCode call takes the running result as its seed, so this order
			// fixes the hash; keep it covering exactly the fields Equals compares.
			int result = base.GetHashCode();
			result = RecordingBinaryFileId.GetObjectHashCode(result);
			result = VoicemailBinaryFileId.GetObjectHashCode(result);
			result = StageId.GetObjectHashCode(result);
			result = IsKnown.GetObjectHashCode(result);
			result = HasComment.GetObjectHashCode(result);
			result = Comment.GetObjectHashCode(result);
			result = IndexStatus.GetObjectHashCode(result);

			return result;
		}

	}
}

/*
 * Models one captured mail message: its UIDL and received date, a download status, an owning
 * folder id, a size and a list of file names. It also carries the inherited Id, Timestamp, Version
 * and IsRemoved values. Every property except EmailFiles carries a FieldAttribute with its name.
 * Equals(object) and the operators settle null and same-instance cases by reference, then hand off
 * to the typed Equals, which compares all these values. GetHashCode folds in the same values
 * except Size.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    /// <summary>
    /// Sealed, so the exact-type test in Equals(object) accepts exactly the instances that an
    /// is-check would.
    /// </summary>
    [Serializable]
    [ItemAttribute("EmailCapture", true)]
    public sealed class EmailCapture : ObjectBase<EmailCapture>, IEquatable<EmailCapture>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _uidl;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _receivedDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DownloadStatus _status;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid _emailCaptureFolderId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _size;

        /// <summary>
        /// The only state without a FieldAttribute, yet it still takes part in Equals and
        /// GetHashCode.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IList<string> _emailFiles;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmailCapture()
        {
            Status = DownloadStatus.None;
            // SqlDateTime.MinValue is used instead of DateTime.MinValue, which lies below the
            // range SqlDateTime accepts. This keeps the default timestamp representable as a SQL
            // datetime.
            Timestamp = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            // Starting with an empty list means EmailFiles is non-null after construction. The
            // setter still accepts null, which the hash helper treats as 0.
            EmailFiles = new List<string>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmailCapture(string uidl, DateTime receivedDate) : this()
        {
            UIDL = uidl;
            ReceivedDate = receivedDate;
        }

        [FieldAttribute("UIDL")]
        public string UIDL
        {
            get { return _uidl; }
            set { _uidl = value; }
        }

        [FieldAttribute("ReceivedDate")]
        public DateTime ReceivedDate
        {
            get { return _receivedDate; }
            set { _receivedDate = value; }
        }

        [FieldAttribute("Status", Type = typeof(DownloadStatus))]
        public DownloadStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [FieldAttribute("EmailCaptureFolderId")]
        public Guid EmailCaptureFolderId
        {
            get { return _emailCaptureFolderId; }
            set { _emailCaptureFolderId = value; }
        }

        [FieldAttribute("Size")]
        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public IList<string> EmailFiles
        {
            get
            {
                return _emailFiles;
            }

            set
            {
                _emailFiles = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(EmailCapture other)
        {
            if (ReferenceEquals(other, this)) return true;
            // The null test goes through the overloaded == operator. That operator settles it with
            // reference checks and returns before reaching Equals, so no recursion occurs.
            if (other == (EmailCapture)null) return false;
            // Compares every stored value, including Size and the inherited Id, Timestamp, Version
            // and IsRemoved. The file lists are compared by EquatableUtils.IsListEqual rather than
            // by reference.
            return Id == other.Id &&
            UIDL == other.UIDL &&
            ReceivedDate == other.ReceivedDate &&
            Status == other.Status &&
            EmailCaptureFolderId == other.EmailCaptureFolderId &&
            EquatableUtils.IsListEqual(EmailFiles, other.EmailFiles) &&
            Size == other.Size &&
            Timestamp == other.Timestamp &&
            Version == other.Version &&
            IsRemoved == other.IsRemoved;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type test: any argument that is not an EmailCapture gives false instead of
            // failing the cast below.
            if (obj.GetType() != typeof(EmailCapture)) return false;
            return Equals((EmailCapture)obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // unchecked lets the repeated multiply by 397 wrap around instead of throwing, even
            // when the build turns on overflow checking.
            unchecked
            {
                int hashCode = Id.GetHashCode();
                // A null UIDL contributes 0 instead of throwing NullReferenceException.
                hashCode = (hashCode * 397) ^ (UIDL != null ? UIDL.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ReceivedDate.GetHashCode();
                hashCode = (hashCode * 397) ^ Status.GetHashCode();
                hashCode = (hashCode * 397) ^ EmailCaptureFolderId.GetHashCode();
                // Size is left out of the hash although Equals compares it. Objects differing only
                // in Size therefore hash alike, which is allowed because unequal objects may share
                // a hash.
                hashCode = (hashCode * 397) ^ GetListHashCode(EmailFiles);
                hashCode = (hashCode * 397) ^ Timestamp.GetHashCode();
                hashCode = (hashCode * 397) ^ Version.GetHashCode();
                hashCode = (hashCode * 397) ^ IsRemoved.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Sums the item hashes, so order does not matter: ["a","b"] and ["b","a"] hash the same. A
        /// null list, an empty list and a list holding only null items all give 0.
        /// </summary>
        private static int GetListHashCode(IList<string> list)
        {
            int hash = 0;
            if (list == null) return hash;
            unchecked
            {
                // Null items add 0, and the sum wraps on overflow rather than throwing.
                foreach (var item in list) hash += item != null ? item.GetHashCode() : 0;
            }
            return hash;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(EmailCapture obj1, EmailCapture obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(EmailCapture obj1, EmailCapture obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(EmailCapture obj1, object obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            // With obj2 typed as object, this calls Equals(object), which rejects anything whose
            // type is not EmailCapture.
            return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(EmailCapture obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(object obj1, EmailCapture obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            // The operands are swapped so the EmailCapture instance runs the comparison through
            // Equals(object).
            return obj2.Equals(obj1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(object obj1, EmailCapture obj2)
        {
            return !(obj1 == obj2);
        }
    }
}

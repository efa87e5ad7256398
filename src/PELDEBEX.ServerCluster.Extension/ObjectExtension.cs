/*
 * Wraps a case-insensitive string-to-object dictionary as a named, serializable record whose id,
 * version, timestamp and removal flag are stored in that dictionary under fixed keys. Each typed
 * getter reads its key and falls back to a default when the key is absent, and each setter writes
 * it. Writing to Extensions directly and using the typed properties therefore change the same
 * data. Equality and hashing combine the dictionary contents with ObjectName, and the mixed-type
 * operators send comparisons with plain objects through the same type-checked Equals.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Data.SqlTypes;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Extension
{
    [Serializable,
     DataContract]
    public class ObjectExtension
        : CloneableObject<ObjectExtension>
        , IObjectBase
        , IObjectBase<Guid>
        , IEquatable<ObjectExtension>
    {
        #region .properties

        /// <summary>
        /// Keys reserved for the typed properties; PropertyNames leaves these out so it lists only
        /// the remaining custom entries.
        /// </summary>
        public static readonly IList<string> BuildInPropertyNames = new List<string>
        {
            Extension.KEY_ID,
            Extension.KEY_IS_REMOVED,
            Extension.KEY_VERSION,
            Extension.KEY_TIMESTAMP,
            Extension.KEY_OBJECT_NAME
        };

        #region .IsRemoved

        [DataMember]
        public bool IsRemoved
        {
            get
            {
                object value;
                // A missing key reads as false; a stored value that is not a boxed bool makes the
                // cast throw.
                return Extensions.TryGetValue(Extension.KEY_IS_REMOVED, out value) ? (bool) value : default;
            }
            set
            {
                Extensions[Extension.KEY_IS_REMOVED] = value;
            }
        }

        #endregion

        #region .Version

        [DataMember]
        public int Version
        {
            get
            {
                object value;
                // Convert.ToInt32 accepts other numeric types or numeric strings, so a stored long
                // 3 or string "3" both read as 3; a missing key reads as 0.
                return Extensions.TryGetValue(Extension.KEY_VERSION, out value) ? Convert.ToInt32(value) : default;
            }
            set
            {
                Extensions[Extension.KEY_VERSION] = value;
            }
        }

        #endregion

        #region .Timestamp

        [DataMember]
        public DateTime Timestamp
        {
            get
            {
                object value;
                // A missing key reads as SqlDateTime.MinValue rather than DateTime.MinValue, which
                // keeps the default inside the range a SQL Server datetime column can hold.
                return Extensions.TryGetValue(Extension.KEY_TIMESTAMP, out value) ? (DateTime) value : SqlDateTime.MinValue.Value;
            }
            set
            {
                Extensions[Extension.KEY_TIMESTAMP] = value;
            }
        }

        #endregion

        #region .Id

        [DataMember]
        public Guid Id
        {
            get
            {
                object value;
                // Accepts either a boxed Guid or any value whose ToString parses as a Guid, such
                // as a string; a missing key gives Guid.Empty.
                return Extensions.TryGetValue(Extension.KEY_ID, out value) ? (value as Guid? ?? Guid.Parse(value.ToString())) : Guid.Empty;
            }
            set
            {
                Extensions[Extension.KEY_ID] = value;
            }
        }

        #endregion

        #region .Extensions

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDictionary<string, object> _extensions;

        [DataMember]
        public IDictionary<string, object> Extensions
        {
            get => _extensions;
            // A dictionary assigned here replaces the constructor's one along with its key
            // comparer, so case-insensitive lookup holds only if the new dictionary uses such a
            // comparer.
            set => _extensions = value;
        }

        #endregion

        #region .PropertyNames

        /// <summary>
        /// Built afresh on each read, so changes to the returned list do not reach Extensions.
        /// </summary>
        [DataMember]
        public IList<string> PropertyNames =>
            Extensions.Keys.Where(key => !BuildInPropertyNames.Contains(key)).ToList();

        #endregion

        #region .ObjectName

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _objectName;

        [DataMember]
        public string ObjectName
        {
            get => _objectName;
            private set => _objectName = value;
        }

        #endregion

        #endregion

        #region .ctors

        /// <summary>
        /// ObjectName can be set only here; keys use OrdinalIgnoreCase, so "Version" and "version"
        /// address the same entry.
        /// </summary>
        public ObjectExtension(string objectName)
        {
            ObjectName = objectName;
            Extensions = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        #endregion

        #region .equals

        public bool Equals(ObjectExtension other)
        {
            if (ReferenceEquals(other, this))
                return true;
            if (other == null)
                return false;
            // Dictionary contents are compared through IsDictionaryEqual, and ObjectName by
            // ordinal string equality.
            return Extensions.IsDictionaryEqual(other.Extensions) &&
                   ObjectName == other.ObjectName;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (obj is null)
                return false;
            // With this exact type check, an instance of a subclass never equals a base instance
            // here, even with the same contents.
            if (obj.GetType() != GetType())
                return false;

            var other = (ObjectExtension) obj;
            return Equals(other);
        }

        public static bool operator ==(ObjectExtension obj1, ObjectExtension obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (obj1 is null || obj2 is null)
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(ObjectExtension obj1, ObjectExtension obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(ObjectExtension obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (obj1 is null || obj2 is null)
                return false;
            // This goes through Equals(object), so a right operand of another type compares
            // unequal instead of throwing on a cast.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(ObjectExtension obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, ObjectExtension obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (obj1 is null || obj2 is null)
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, ObjectExtension obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            var hashCode = Extensions.GetDictionaryHashCode();
            // Combines the same two parts that Equals compares, using the multiply-by-397-and-XOR
            // pattern.
            hashCode = (hashCode * 397) ^ ObjectName.GetObjectHashCode();
            return hashCode;
        }

        #endregion
    }
}

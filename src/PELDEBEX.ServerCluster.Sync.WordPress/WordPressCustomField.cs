/*
 * Describes one custom field as a serializable entity whose added properties carry lowercase admin
 * mapping labels, and gives it value equality built on top of the WordPressEntity comparison.
 * Equals(WordPressCustomField) first runs the base check over the inherited entity properties and
 * then compares the five field properties. Equals(object) and every == and != overload funnel into
 * that method, and GetHashCode folds the base hash together with the same five properties so equal
 * instances hash alike.
 */
using PELDEBEX.ServerCluster.Object;
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressCustomField : WordPressEntity, IEquatable<WordPressCustomField>
    {
        /// <summary>
        /// The attribute lowercases its label, so this property maps under "fieldname".
        /// </summary>
        [WordPressMapping(AdminLabel = "FieldName")]
        [DataMember]
        public string FieldName { get; set; }

        [WordPressMapping(AdminLabel = "DataType")]
        [DataMember]
        public WordPressCustomFieldType DataType { get; set; }

        [WordPressMapping(AdminLabel = "DataValues")]
        [DataMember]
        public string DataValues { get; set; }

        [WordPressMapping(AdminLabel = "FieldId")]
        [DataMember]
        public string FieldId { get; set; }

        [WordPressMapping(AdminLabel = "AllowMultipleSelect")]
        [DataMember]
        public bool AllowMultipleSelect { get; set; }

        #region Equality Members

        /// <summary>
        /// The base comparison returns false for a null argument, so the field reads below never
        /// see null; inherited properties such as Id must match as well as the five shown here.
        /// </summary>
        public bool Equals(WordPressCustomField other)
        {
            if (!base.Equals(other)) return false;
            return FieldName == other.FieldName && DataType == other.DataType && DataValues == other.DataValues && FieldId == other.FieldId && AllowMultipleSelect == other.AllowMultipleSelect;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;
            if (obj == null)
                return false;
            // The exact runtime type must match, so this never equals an instance of a derived
            // type even when every property agrees.
            if (obj.GetType() != GetType())
                return false;

            WordPressCustomField o = (WordPressCustomField) obj;
            return Equals(o);
        }

        /// <summary>
        /// Null checks use ReferenceEquals rather than == so the operator does not call itself; two
        /// nulls compare equal, one null compares unequal.
        /// </summary>
        public static bool operator ==(WordPressCustomField obj1, WordPressCustomField obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCustomField obj1, WordPressCustomField obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressCustomField obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCustomField obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressCustomField obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressCustomField obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies the running hash by 397 and XORs in the next property,
                // unchecked so overflow wraps; AllowMultipleSelect adds 1 for true and 0 for
                // false.
                return ((((base.GetHashCode() * 397 ^ FieldName.GetObjectHashCode()) * 397 ^ DataType.GetHashCode()) * 397 ^ DataValues.GetObjectHashCode()) * 397 ^ FieldId.GetObjectHashCode()) * 397 ^ AllowMultipleSelect.GetHashCode();
            }
        }

        #endregion
    }
}

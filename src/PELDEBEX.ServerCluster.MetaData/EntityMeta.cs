/*
 * Defines the common shape of a metadata entry (name, column mapping, data type, allowed values,
 * section, ordering and flags), which the company, contact and opportunity metadata types reuse by
 * passing themselves as T. Most properties carry a Field attribute naming their field. DataValues
 * instead reaches the field mapping through a JSON string property, and MetaTypes has no Field
 * attribute. Equality, the operators and the hash code cover every property plus the base object's
 * comparison, so two entries match only when all of them agree.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>
    /// T is the concrete subclass itself, as in CompanyMeta : EntityMeta&lt;CompanyMeta&gt;, which
    /// satisfies the ObjectBase&lt;T&gt; constraint.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntityMeta<T> : ObjectBase<T>, IEntityMeta, IEquatable<EntityMeta<T>> where T : ObjectBase<T>
    {
        private string _name;
        [DataMember]
        [Field("Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _columnName;
        [Field("ColumnName")]
        [DataMember]
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        private string _description;
        [DataMember]
        [Field("Description")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private DataType _dataType;
        [Field("DataType", Type = typeof(DataType))]
        [DataMember]
        public DataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        private int _columnLength;
        [DataMember]
        [Field("ColumnLength")]
        public int ColumnLength
        {
            get { return _columnLength; }
            set { _columnLength = value; }
        }

        private bool _isDeleted;
        [Field("IsDeleted")]
        [DataMember]
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        private bool _printable;
        [Field("Printable")]
        [DataMember]
        public bool Printable
        {
            get { return _printable; }
            set { _printable = value; }
        }

        /// <summary>
        /// Part of the data contract but not mapped as a field; DataValuesJsonString below carries
        /// it to the Field mapping.
        /// </summary>
        private IList<string> _dataValues;
        [DataMember]
        public IList<string> DataValues
        {
            get { return _dataValues; }
            set { _dataValues = value; }
        }

        /// <summary>
        /// Protected bridge for the Field mapping. Reading serializes DataValues to JSON, and
        /// writing parses the JSON and replaces DataValues, so the list and its string form stay in
        /// step.
        /// </summary>
        [Field("DataValues")]
        protected string DataValuesJsonString
        {
            get { return JsonUtils.ToJson(DataValues); }
            set { DataValues = JsonUtils.FromJson<IList<string>>(value); }
        }
        
        private bool _allowMultipleSelect;
        [DataMember]
        [Field("AllowMultipleSelect")]
        public bool AllowMultipleSelect
        {
            get { return _allowMultipleSelect; }
            set { _allowMultipleSelect = value; }
        }
        
        private string _sectionName;
        [DataMember]
        [Field("SectionName")]
        public string SectionName
        {
            get { return _sectionName; }
            set { _sectionName = value; }
        }

        /// <summary>
        /// Has no Field attribute, so only the data contract carries it. The constructor starts it
        /// as an empty list.
        /// </summary>
        private IList<MetaType> _MetaTypes;
        [DataMember]
        public IList<MetaType> MetaTypes
        {
            get { return _MetaTypes; }
            set { _MetaTypes = value; }
        }

        private int _orderIndex;
        [Field("OrderIndex")]
        [DataMember]
        public int OrderIndex
        {
            get { return _orderIndex; }
            set { _orderIndex = value; }
        }

        /// <summary>
        /// Only MetaTypes is preallocated. DataValues stays null until it is assigned or loaded
        /// through DataValuesJsonString.
        /// </summary>
        public EntityMeta()
        {
            MetaTypes = new List<MetaType>();
        }

        /// <summary>
        /// Compares the base object first, then every property. DataValues and MetaTypes go through
        /// EquatableUtils.IsListEqual instead of comparing list references.
        /// </summary>
        public bool Equals(EntityMeta<T> other)
        {
            bool baseComparison = base.Equals(other);
            if (!baseComparison)
            {
                return false;
            }

            return DataType == other.DataType &&
                   Name == other.Name &&
                   ColumnName == other.ColumnName &&
                   Description == other.Description &&
                   ColumnLength == other.ColumnLength &&
                   IsDeleted == other.IsDeleted &&
                   Printable == other.Printable &&
                   EquatableUtils.IsListEqual(DataValues, other.DataValues) &&
                   AllowMultipleSelect == other.AllowMultipleSelect &&
                   SectionName == other.SectionName &&
                   EquatableUtils.IsListEqual(MetaTypes, other.MetaTypes) &&
                   OrderIndex == other.OrderIndex;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // Needs the exact runtime type, so a CompanyMeta never equals a ContactMeta, even with
            // identical values.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            EntityMeta<T> o = (EntityMeta<T>)obj;
            return Equals(o);
        }

        public static bool operator ==(EntityMeta<T> obj1, EntityMeta<T> obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(EntityMeta<T> obj1, EntityMeta<T> obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Sends a comparison with an object-typed operand through Equals(object), keeping value
        /// equality. Both null counts as equal; a single null does not.
        /// </summary>
        public static bool operator ==(EntityMeta<T> obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(EntityMeta<T> obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, EntityMeta<T> obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, EntityMeta<T> obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Folds in the same fields that Equals checks, multiplying by 397 and XORing each one,
        /// with list-aware hashing for DataValues and MetaTypes. The order differs from Equals,
        /// which changes only the resulting number, not the rule that equal entries hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            hashCode = (hashCode * 397) ^ DataType.GetHashCode();
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Name);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(ColumnName);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Description);
            hashCode = (hashCode * 397) ^ ColumnLength.GetHashCode();
            hashCode = (hashCode * 397) ^ IsDeleted.GetHashCode();
            hashCode = (hashCode * 397) ^ Printable.GetHashCode();
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(DataValues);
            hashCode = (hashCode * 397) ^ AllowMultipleSelect.GetHashCode();
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(SectionName);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(MetaTypes);
            hashCode = (hashCode * 397) ^ OrderIndex.GetHashCode();
            return hashCode;
        }
    }
}

/*
 * A named opportunity type with a default flag and a position in an ordering, exposed through
 * IDefault, IOrderIndex and IName so code written against those interfaces can handle it. Name,
 * IsDefault and OrderIndex carry both Field and DataMember attributes, and nothing in this class
 * stops several types from setting IsDefault. ToString yields the name, or an empty string when
 * there is none. Equality adds Name, IsDefault and OrderIndex to the ObjectBase comparison;
 * Equals(object) and the operator pairs lead back to it, and GetHashCode hashes the same fields.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;

    using Object;
    using Utils.Common;

    /// <summary>
    ///     机会类型
    /// </summary>
    [Item( "OpportunityType" )]
    [Serializable]
    [DataContract]
    public class OpportunityType : ObjectBase, IEquatable<OpportunityType>, IDefault, IOrderIndex, IName
    {
        /// <summary>
        ///     名称
        /// </summary>
        [Field( "Name" )]
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        ///     默认类型
        /// </summary>
        [Field( "IsDefault" )]
        [DataMember]
        public bool IsDefault { get; set; }

        /// <summary>
        ///     索引
        /// </summary>
        [DataMember]
        [Field( "OrderIndex" )]
        public int OrderIndex { get; set; }

        /// <summary>
        ///     转换成字符串的表示形式
        /// </summary>
        /// <returns>转换成字符串的表示形式</returns>
        public override string ToString()
        {
            // string.IsNullOrEmpty maps both a null and an empty name to "", so ToString never
            // returns null.
            string retval = string.IsNullOrEmpty( Name ) ? "" : Name;
            return retval ?? "";
        }

        #region IEquatable<OpportunityType> Members

        /// <summary>
        ///     判断对象是否与另一个对象相等
        /// </summary>
        /// <returns>如果当前对象与 <paramref name="other" /> 参数表示的对象相同，则为 true</returns>
        /// <param name="other">要比较的另一个对象</param>
        public bool Equals( OpportunityType other )
        {
            // The ObjectBase comparison decides first; the three fields here are compared only
            // after it passes.
            if ( !base.Equals( other ) )
            {
                return false;
            }
            // String == is ordinal and case-sensitive, so names "Lead" and "lead" are different,
            // while two null names count as equal.
            return Name == other.Name && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex;
        }

        #endregion

        /// <summary>
        ///     判断指定对象是否与当前对象相等
        /// </summary>
        /// <returns>如果当前对象与参数指定对象相同，则为True，否则为False</returns>
        /// <param name="obj">要比较对象以判断是否相等</param>
        public override bool Equals( object obj )
        {
            if ( ReferenceEquals( obj, this ) )
            {
                return true;
            }
            // obj is typed object, so this is a reference test against null and the overloaded
            // operators below are not used.
            if ( obj == null )
            {
                return false;
            }
            // Exact type match, so an OpportunityTypeHistory never equals a plain OpportunityType
            // in either direction, and the cast below cannot fail.
            if ( obj.GetType() != GetType() )
            {
                return false;
            }
            var other = (OpportunityType)obj;
            return Equals( other );
        }

        /// <summary>
        ///     判断两个机会类型是否相等
        /// </summary>
        /// <param name="obj1">第一个机会类型</param>
        /// <param name="obj2">另一个机会类型</param>
        /// <returns>如果指定的两个机会类型相等，则为True，否则为False</returns>
        public static bool operator ==( OpportunityType obj1, OpportunityType obj2 )
        {
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            // If either side is null the other is not, so they are unequal without calling Equals
            // on null.
            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // Binds to Equals(OpportunityType), skipping the runtime type check of Equals(object).
            return obj1.Equals( obj2 );
        }

        /// <summary>
        ///     判断两个机会类型是否不相等
        /// </summary>
        /// <param name="obj1">第一个机会类型</param>
        /// <param name="obj2">另一个机会类型</param>
        /// <returns>如果两个机会类型不相等，则为True，否则为False</returns>
        public static bool operator !=( OpportunityType obj1, OpportunityType obj2 )
        {
            // Negation of ==, so the two operators always agree.
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     判断机会类型与指定对象是否相等
        /// </summary>
        /// <param name="obj1">一个机会类型</param>
        /// <param name="obj2">与机会类型进行比较的对象</param>
        /// <returns>如果指定的机会类型与对象相等，则为True，否则为False</returns>
        public static bool operator ==( OpportunityType obj1, object obj2 )
        {
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // obj2 is typed object, so this runs Equals(object) with its exact type check.
            return obj1.Equals( obj2 );
        }

        /// <summary>
        ///     判断机会类型与指定对象是否不相等
        /// </summary>
        /// <param name="obj1">一个机会类型</param>
        /// <param name="obj2">与机会类型进行比较的对象</param>
        /// <returns>如果指定的机会类型与对象不相等，则为True，否则为False</returns>
        public static bool operator !=( OpportunityType obj1, object obj2 )
        {
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     判断指定的对象与机会类型是否相等
        /// </summary>
        /// <param name="obj1">一个对象</param>
        /// <param name="obj2">与机会类型进行比较的对象</param>
        /// <returns>如果指定的机会类型与对象相等，则为True，否则为False</returns>
        public static bool operator ==( object obj1, OpportunityType obj2 )
        {
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // Runs the comparison from obj2, the operand known to be an OpportunityType.
            return obj2.Equals( obj1 );
        }

        /// <summary>
        ///     判断指定的对象与机会类型是否不相等
        /// </summary>
        /// <param name="obj1">一个对象</param>
        /// <param name="obj2">与机会类型进行比较的对象</param>
        /// <returns>如果指定的机会类型与对象不相等，则为True，否则为False</returns>
        public static bool operator !=( object obj1, OpportunityType obj2 )
        {
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     用作特定类型的哈希函数
        /// </summary>
        /// <returns>当前对象的哈希代码/returns>
        public override int GetHashCode()
        {
            // Uses the same 397-multiply-and-XOR pattern over the fields Equals compares. A bool
            // hashes to 1 for true and 0 for false, and an int to its own value. With IsDefault
            // true and OrderIndex 3, the last two steps give (r*397)^1 and then that result times
            // 397 XOR 3.
            int result = base.GetHashCode();
            result = ( result * 397 ) ^ Name.GetObjectHashCode();
            result = ( result * 397 ) ^ IsDefault.GetHashCode();
            return ( result * 397 ) ^ OrderIndex.GetHashCode();
        }
    }
}

/*
 * Records one stage step of an opportunity: the stage reached, the user who made the change and
 * when it happened. UserId, ModifiedOn and three private properties carry Field attributes, while
 * Stage, UserId and ModifiedOn are the data members a contract serializer sends. Equality starts
 * from the inherited ObjectBase comparison and adds Stage, UserId and ModifiedOn. Equals(object)
 * and the three operator pairs all lead back to that method, and GetHashCode hashes the same
 * fields, so a field added to the comparison also belongs in GetHashCode.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;

    using Object;
    using Utils.Common;

    /// <summary>
    ///     表示机会跟踪对象。
    /// </summary>
    [Item( "OpportunityTracking" )]
    [Serializable]
    [DataContract]
    public class OpportunityTracking : ObjectBase, IEquatable<OpportunityTracking>
    {
        /// <summary>
        ///     成交阶段
        /// </summary>
        [DataMember]
        public OpportunityStage Stage { get; set; }

        /// <summary>
        ///     操作人编号
        /// </summary>
        [Field( "UserId" )]
        [DataMember]
        public Guid UserId { get; set; }

        /// <summary>
        ///     修改时间
        /// </summary>
        [Field( "ModifiedOn" )]
        [DataMember]
        public DateTime ModifiedOn { get; set; }

        #region Persistence Properties

        // 对象编号 
        [Field( "OpportunityId" )]
        private Guid OpportunityId { get; set; }

        // 阶段编号 
        [Field( "StageId" )]
        private Guid StageId { get; set; }

        // 状态索引 
        [Field( "OrderIndex" )]
        private int OrderIndex { get; set; }

        #endregion

        #region IEquatable<OpportunityTracking> Members

        /// <summary>
        ///     判断对象是否与另一个对象相等
        /// </summary>
        /// <returns>如果当前对象与 <paramref name="other" /> 参数表示的对象相同，则为 true</returns>
        /// <param name="other">要比较的另一个对象</param>
        public bool Equals( OpportunityTracking other )
        {
            // The ObjectBase comparison decides first, and the fields of this class are compared
            // only after it has accepted other.
            if ( !base.Equals( other ) )
            {
                return false;
            }
            // DateTime == compares ticks and ignores Kind, so ModifiedOn must match to the tick.
            // Stage uses whatever equality OpportunityStage defines.
            return Stage == other.Stage && UserId == other.UserId && ModifiedOn == other.ModifiedOn;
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
            // obj is typed object, so this is the built-in reference test against null. None of
            // the operators below apply, as neither operand has this class's type.
            if ( obj == null )
            {
                return false;
            }
            // Exact runtime type match: a subclass instance such as an OpportunityTrackingHistory
            // never equals a plain OpportunityTracking, and the cast below cannot fail.
            if ( obj.GetType() != GetType() )
            {
                return false;
            }
            var other = (OpportunityTracking)obj;

            // Binds to Equals(OpportunityTracking), the overload that matches the cast value
            // exactly.
            return Equals( other );
        }

        /// <summary>
        ///     判断两个机会跟踪记录是否相等
        /// </summary>
        /// <param name="obj1">第一个机会跟踪记录</param>
        /// <param name="obj2">另一个机会跟踪记录</param>
        /// <returns>如果指定的两个机会跟踪记录相等，则为True，否则为False</returns>
        public static bool operator ==( OpportunityTracking obj1, OpportunityTracking obj2 )
        {
            // Catches the same instance and also two nulls, which compare equal.
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            // If either side is null here the other is not, so the pair is unequal without calling
            // Equals on a null reference.
            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // Both operands are typed OpportunityTracking, so this binds to the IEquatable
            // overload and skips the runtime type check of Equals(object).
            return obj1.Equals( obj2 );
        }

        /// <summary>
        ///     判断两个机会跟踪记录是否不相等
        /// </summary>
        /// <param name="obj1">第一个机会跟踪记录</param>
        /// <param name="obj2">另一个机会跟踪记录</param>
        /// <returns>如果两个机会跟踪记录不相等，则为True，否则为False</returns>
        public static bool operator !=( OpportunityTracking obj1, OpportunityTracking obj2 )
        {
            // Defined as the negation of == so the two operators cannot disagree.
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     判断机会跟踪记录与指定对象是否相等
        /// </summary>
        /// <param name="obj1">一个机会跟踪记录</param>
        /// <param name="obj2">与机会跟踪记录进行比较的对象</param>
        /// <returns>如果指定的机会跟踪记录与对象相等，则为True，否则为False</returns>
        public static bool operator ==( OpportunityTracking obj1, object obj2 )
        {
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // obj2 is typed object, so this goes through Equals(object) and its type check; an
            // operand of any other type gives false.
            return obj1.Equals( obj2 );
        }

        /// <summary>
        ///     判断机会跟踪记录与指定对象是否不相等
        /// </summary>
        /// <param name="obj1">一个机会跟踪记录</param>
        /// <param name="obj2">与机会跟踪记录进行比较的对象</param>
        /// <returns>如果指定的机会跟踪记录与对象不相等，则为True，否则为False</returns>
        public static bool operator !=( OpportunityTracking obj1, object obj2 )
        {
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     判断指定的对象与机会跟踪记录是否相等
        /// </summary>
        /// <param name="obj1">一个对象</param>
        /// <param name="obj2">与机会跟踪记录进行比较的对象</param>
        /// <returns>如果指定的机会跟踪记录与对象相等，则为True，否则为False</returns>
        public static bool operator ==( object obj1, OpportunityTracking obj2 )
        {
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // The comparison runs from obj2, the operand known to be a tracking record, so obj1
            // can be any non-null object.
            return obj2.Equals( obj1 );
        }

        /// <summary>
        ///     判断指定的对象与机会跟踪记录是否不相等
        /// </summary>
        /// <param name="obj1">一个对象</param>
        /// <param name="obj2">与机会跟踪记录进行比较的对象</param>
        /// <returns>如果指定的机会跟踪记录与对象不相等，则为True，否则为False</returns>
        public static bool operator !=( object obj1, OpportunityTracking obj2 )
        {
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     用作特定类型的哈希函数
        /// </summary>
        /// <returns>当前对象的哈希代码/returns>
        public override int GetHashCode()
        {
            // Starts from the base hash and folds in the three fields Equals compares, multiplying
            // by 397 before each XOR so field order affects the result. For a base hash of 2, the
            // first step is 794 XOR the stage hash. Overflow wraps in the default unchecked
            // context.
            int result = base.GetHashCode();
            result = ( result * 397 ) ^ Stage.GetObjectHashCode();
            result = ( result * 397 ) ^ UserId.GetHashCode();
            return ( result * 397 ) ^ ModifiedOn.GetHashCode();
        }
    }
}

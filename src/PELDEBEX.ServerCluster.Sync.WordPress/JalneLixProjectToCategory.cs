/*
 * Models a link between two long ids, ProjectId and CategoryId, for a base class parameterized by
 * WordPressProjectToCategory, plus a history subclass that adds OriginalId and Operation. Equality
 * is layered: each typed Equals first defers to the parent comparison and then checks its own
 * fields. Equals(object) accepts only objects of the exact same runtime type. Three pairs of ==/!=
 * operators handle identity and nulls themselves and pass the rest to Equals, and GetHashCode
 * folds the same fields in the same order.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The class is marked both Serializable and DataContract, so it works with either serializer
    /// family. For data contract serialization, only members marked DataMember are written.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("JalneLixWordPressProjectToCategory", false, new string[] { })]
    public class JalneLixWordPressProjectToCategory : JalneLixWordPressObject<WordPressProjectToCategory>, IEquatable<JalneLixWordPressProjectToCategory>
    {
        private long projectId;
        private long categoryId;



        [DataMember]
        [Field("ProjectId")]
        public long ProjectId
        {
            get
            {
                return this.projectId;
            }
            set
            {
                this.projectId = value;
            }
        }



        [DataMember]
        [Field("CategoryId")]
        public long CategoryId
        {
            get
            {
                return this.categoryId;
            }
            set
            {
                this.categoryId = value;
            }
        }



        // Returns false as soon as the base comparison fails, so ProjectId and CategoryId are read
        // only for objects the base already matches. This overload does no runtime type check of
        // its own; that check lives in Equals(object). The (pair, pair) operator binds straight to
        // this overload.
        public bool Equals(JalneLixWordPressProjectToCategory other)
        {
            bool result;
            if (!base.Equals(other))
            {
                result = false;
            }
            else
            {
                // Both ids must match in position: ProjectId 3 with CategoryId 9 is not equal to
                // ProjectId 9 with CategoryId 3.
                result = (this.ProjectId == other.ProjectId && this.CategoryId == other.CategoryId);
            }
            return result;
        }



        public override bool Equals(object obj)
        {
            bool result;
            if (obj == (object)this)
            {
                result = true;
            }
            else
            {
                if (obj == null)
                {
                    result = false;
                }
                else
                {
                    // base.GetType() is the non-virtual Object.GetType, so it returns this
                    // instance's runtime type. A plain pair therefore never equals a history
                    // instance through this path, even when their ids agree.
                    if (obj.GetType() != base.GetType())
                    {
                        result = false;
                    }
                    else
                    {
                        JalneLixWordPressProjectToCategory o = (JalneLixWordPressProjectToCategory)obj;
                        result = this.Equals(o);
                    }
                }
            }
            return result;
        }



        // Identical references, including two nulls, give true, and exactly one null gives false.
        // Only two distinct non-null operands reach Equals.
        public static bool operator ==(JalneLixWordPressProjectToCategory obj1, JalneLixWordPressProjectToCategory obj2)
        {
            bool result;
            if ((object)obj1 == (object)obj2)
            {
                result = true;
            }
            else
            {
                if ((object)obj1 == null || (object)obj2 == null)
                {
                    result = false;
                }
                else
                {
                    result = obj1.Equals(obj2);
                }
            }
            return result;
        }



        public static bool operator !=(JalneLixWordPressProjectToCategory obj1, JalneLixWordPressProjectToCategory obj2)
        {
            return !(obj1 == obj2);
        }



        // Chosen when the right operand is typed as object. The call then binds to Equals(object),
        // so the exact-type check applies.
        public static bool operator ==(JalneLixWordPressProjectToCategory obj1, object obj2)
        {
            bool result;
            if ((object)obj1 == obj2)
            {
                result = true;
            }
            else
            {
                if ((object)obj1 == null || obj2 == null)
                {
                    result = false;
                }
                else
                {
                    result = obj1.Equals(obj2);
                }
            }
            return result;
        }



        public static bool operator !=(JalneLixWordPressProjectToCategory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(object obj1, JalneLixWordPressProjectToCategory obj2)
        {
            bool result;
            if (obj1 == (object)obj2)
            {
                result = true;
            }
            else
            {
                if (obj1 == null || (object)obj2 == null)
                {
                    result = false;
                }
                else
                {
                    // Equals is called on the typed operand, so this class's override decides the
                    // result rather than whatever Equals the left operand's own type provides.
                    result = obj2.Equals(obj1);
                }
            }
            return result;
        }



        public static bool operator !=(object obj1, JalneLixWordPressProjectToCategory obj2)
        {
            return !(obj1 == obj2);
        }



        // Multiplication binds tighter than ^, so the steps are base hash times 397 XOR ProjectId,
        // then that result times 397 XOR CategoryId. For example, with base hash 1, ProjectId 5
        // and CategoryId 7 (small longs hash to themselves): 397 ^ 5 = 392, 392 * 397 = 155624,
        // and 155624 ^ 7 = 155631. Under C#'s default unchecked arithmetic, large products wrap.
        public override int GetHashCode()
        {
            return (base.GetHashCode() * 397 ^ this.ProjectId.GetHashCode()) * 397 ^ this.CategoryId.GetHashCode();
        }
    }



    /// <summary>
    /// Two history entries match only when the pair's base state, both ids, OriginalId and
    /// Operation all agree.
    /// </summary>
    [Serializable]
    [DataContract]
    public class JalneLixWordPressProjectToCategoryHistory : JalneLixWordPressProjectToCategory, IHistoryBase
    {
        private Guid originalId;
        private AccessOperation operation;



        [DataMember]
        public Guid OriginalId
        {
            get
            {
                return this.originalId;
            }
            set
            {
                this.originalId = value;
            }
        }



        [DataMember]
        public AccessOperation Operation
        {
            get
            {
                return this.operation;
            }
            set
            {
                this.operation = value;
            }
        }



        public bool Equals(JalneLixWordPressProjectToCategoryHistory other)
        {
            bool result;
            // base.Equals resolves to the pair's typed Equals(JalneLixWordPressProjectToCategory),
            // so the outer base comparison and both ids are checked before OriginalId and
            // Operation.
            if (!base.Equals(other))
            {
                result = false;
            }
            else
            {
                result = (this.OriginalId == other.OriginalId && this.Operation == other.Operation);
            }
            return result;
        }



        public override bool Equals(object obj)
        {
            bool result;
            if (obj == (object)this)
            {
                result = true;
            }
            else
            {
                if (obj == null)
                {
                    result = false;
                }
                else
                {
                    // Only another object of exactly this runtime type passes, so a plain pair
                    // with equal ids returns false.
                    if (obj.GetType() != base.GetType())
                    {
                        result = false;
                    }
                    else
                    {
                        JalneLixWordPressProjectToCategoryHistory o = (JalneLixWordPressProjectToCategoryHistory)obj;
                        result = this.Equals(o);
                    }
                }
            }
            return result;
        }



        public static bool operator ==(JalneLixWordPressProjectToCategoryHistory obj1, JalneLixWordPressProjectToCategoryHistory obj2)
        {
            bool result;
            if ((object)obj1 == (object)obj2)
            {
                result = true;
            }
            else
            {
                if ((object)obj1 == null || (object)obj2 == null)
                {
                    result = false;
                }
                else
                {
                    result = obj1.Equals(obj2);
                }
            }
            return result;
        }



        public static bool operator !=(JalneLixWordPressProjectToCategoryHistory obj1, JalneLixWordPressProjectToCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(JalneLixWordPressProjectToCategoryHistory obj1, object obj2)
        {
            bool result;
            if ((object)obj1 == obj2)
            {
                result = true;
            }
            else
            {
                if ((object)obj1 == null || obj2 == null)
                {
                    result = false;
                }
                else
                {
                    result = obj1.Equals(obj2);
                }
            }
            return result;
        }



        public static bool operator !=(JalneLixWordPressProjectToCategoryHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(object obj1, JalneLixWordPressProjectToCategoryHistory obj2)
        {
            bool result;
            if (obj1 == (object)obj2)
            {
                result = true;
            }
            else
            {
                if (obj1 == null || (object)obj2 == null)
                {
                    result = false;
                }
                else
                {
                    result = obj2.Equals(obj1);
                }
            }
            return result;
        }



        public static bool operator !=(object obj1, JalneLixWordPressProjectToCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }



        public override int GetHashCode()
        {
            // base.GetHashCode() here is the pair's own override, so the whole chain is folded:
            // the pair's hash times 397 XOR OriginalId's hash, then times 397 XOR Operation's
            // hash.
            return (base.GetHashCode() * 397 ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }
    }
}

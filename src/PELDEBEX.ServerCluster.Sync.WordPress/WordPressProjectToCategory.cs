/*
 * Represents a project-to-category link entity on WordPressEntity with two long ids, each labelled
 * through WordPressMapping. Equality checks the entity base and then both ids. Equals(object)
 * admits only the exact runtime type, and the operators resolve identity and nulls before
 * delegating.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The class offers a typed Equals but does not declare
    /// IEquatable&lt;WordPressProjectToCategory&gt;, so EqualityComparer&lt;T&gt;.Default uses
    /// Equals(object) for it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WordPressProjectToCategory : WordPressEntity
    {
        private long projectId;
        private long categoryId;



        /// <summary>
        /// The mapping labels are lower-case strings, kept separate from the property names.
        /// </summary>
        [DataMember]
        [PELDEBEX.ServerCluster.Sync.WordPress.WordPressMapping(AdminLabel = "projectid")]
        public long ProjectId { get => projectId; set => projectId = value; }



        [DataMember]
        [PELDEBEX.ServerCluster.Sync.WordPress.WordPressMapping(AdminLabel = "categoryid")]
        public long CategoryId { get => categoryId; set => categoryId = value; }



        /// <summary>
        /// Reached from the (link, link) operator and from Equals(object) after its type check; the
        /// base WordPressEntity comparison gates the id checks.
        /// </summary>
        public bool Equals(WordPressProjectToCategory other)
        {
            bool result;
            if (!base.Equals(other))
            {
                result = false;
            }
            else
            {
                // Both ids must match in their own positions; swapping them produces inequality.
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
                    // A subclass instance carrying the same ids returns false.
                    if (obj.GetType() != base.GetType())
                    {
                        result = false;
                    }
                    else
                    {
                        WordPressProjectToCategory o = (WordPressProjectToCategory)obj;
                        result = this.Equals(o);
                    }
                }
            }
            return result;
        }



        public static bool operator ==(WordPressProjectToCategory obj1, WordPressProjectToCategory obj2)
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



        public static bool operator !=(WordPressProjectToCategory obj1, WordPressProjectToCategory obj2)
        {
            return !(obj1 == obj2);
        }



        /// <summary>
        /// An object-typed right operand binds to Equals(object), so its exact-type check applies.
        /// </summary>
        public static bool operator ==(WordPressProjectToCategory obj1, object obj2)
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



        public static bool operator !=(WordPressProjectToCategory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(object obj1, WordPressProjectToCategory obj2)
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
                    // Delegates to the typed operand so this class's override determines the
                    // result.
                    result = obj2.Equals(obj1);
                }
            }
            return result;
        }



        public static bool operator !=(object obj1, WordPressProjectToCategory obj2)
        {
            return !(obj1 == obj2);
        }



        public override int GetHashCode()
        {
            // Uses the same order as Equals: base hash, then ProjectId, then CategoryId, each step
            // multiplying by 397 and XOR-ing the next value. With base hash 2, ProjectId 0 and
            // CategoryId 1: 2 * 397 = 794, 794 * 397 = 315218, and 315218 ^ 1 = 315219.
            return (base.GetHashCode() * 397 ^ this.ProjectId.GetHashCode()) * 397 ^ this.CategoryId.GetHashCode();
        }
    }
}

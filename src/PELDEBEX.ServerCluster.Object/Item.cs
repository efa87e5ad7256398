/*
 * Gives a fixed pair of item type and Guid value semantics: two Item instances are equal when both
 * ItemType and ItemId match, even if they are different objects. The typed Equals compares the two
 * fields. Equals(object) first checks for the exact runtime type and then calls the typed Equals.
 * The operators settle the null and same-reference cases before calling Equals, and GetHashCode
 * mixes the same two fields so equal items hash alike.
 */
namespace PELDEBEX.ServerCluster.Object
{
    using System;

    [Serializable]
    public class Item : NotifiableObject, IEquatable<Item>
    {
        /// <summary>
        /// Both values are set only here, because the properties have no setters, so an Item's
        /// equality and hash cannot change after construction and it stays stable as a dictionary
        /// key.
        /// </summary>
        public Item(ItemType type, Guid id)
        {
            ItemType = type;
            ItemId = id;
        }
        
        public Guid ItemId { get; }
        
        public ItemType ItemType { get; }
        
        #region Implementation of IEquatable<Item>

        public bool Equals(Item other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            return ItemType == other.ItemType && ItemId == other.ItemId;
        }
        
        #region override object equality method to support equality comparison for Item object

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj is null)
            {
                return false;
            }

            // An exact type match is required, so an Item never equals an instance of a type
            // derived from Item, even with the same ItemType and ItemId.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var data = (Item)obj;

            return Equals(data);
        }
        
        public override int GetHashCode()
        {
            var hash = ItemType.GetHashCode();
            // Example: with ItemType hash h and ItemId hash g, the result is (h*397)^g, and the
            // multiplication wraps on overflow in the default unchecked context.
            hash = (hash * 397) ^ ItemId.GetHashCode();
            return hash;
        }

        #endregion
        #region override operator equality method to support equality comparison for Item object

        public static bool operator == (Item obj1, Item obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            
            // If one is null, but not both, return false 
            if (obj1 is null || obj2 is null)
            {
                return false;
            }
            
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Item obj1, Item obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Item obj1, object obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            
            // If one is null, but not both, return false 
            if (obj1 is null || obj2 is null)
            {
                return false;
            }

            // obj2 is typed object here, so this call reaches Equals(object) and its exact-type
            // check, not the typed Equals.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Item obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Item obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            
            // If one is null, but not both, return false 
            if (obj1 is null || obj2 is null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Item obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

        #endregion
    }
}

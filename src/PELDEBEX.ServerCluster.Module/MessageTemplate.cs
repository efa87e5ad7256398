/*
 * Defines a serializable message template record and a history variant, both with value equality.
 * MessageTemplate compares base-class state plus Name, Body, IsDefault and OrderIndex.
 * MessageTemplateHistory extends that comparison with OriginalId and Operation. Each class has an
 * exact-type Equals(object), a typed Equals, and three ==/!= overload pairs that screen references
 * and nulls before delegating to Equals. A 397 multiply-xor hash covers the same fields, so equal
 * objects hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [Item("MessageTemplate", false, new string[] { })]
    [DataContract()]
    public class MessageTemplate : ObjectBase, IEquatable<MessageTemplate>, IOrderIndex, IName
    {
        [DataMember()]
        [Field("Name")]
        public string Name { get; set; }

        [DataMember()]
        [Field("Body")]
        public string Body { get; set; }

        [DataMember()]
        [Field("IsDefault")]
        public bool IsDefault { get; set; }

        [DataMember()]
        [Field("OrderIndex")]
        public int OrderIndex { get; set; }

        // The base check runs first, so the four template fields are only compared once
        // ObjectBase's own state matches; this method itself applies no runtime-type test.
        public bool Equals(MessageTemplate other)
        {
            if (!base.Equals(other))
                return false;

            return Name == other.Name && Body == other.Body && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex;
        }

        public override bool Equals(object obj)
        {
            // Casting this to object makes both operands object, so the built-in reference
            // comparison is used instead of the overloaded operators, which would call back into
            // Equals.
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            // Exact runtime-type match: through this method a MessageTemplate never equals a
            // MessageTemplateHistory, even with identical template fields.
            if (obj.GetType() != this.GetType())
                return false;

            MessageTemplate other = (MessageTemplate)obj;
            return this.Equals(other);
        }

        public static bool operator ==(MessageTemplate obj1, MessageTemplate obj2)
        {
            // The reference check covers both-null and same-instance; after the null screen obj1
            // is non-null, so Equals is never called on null.
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(MessageTemplate obj1, MessageTemplate obj2)
        {
            return !(obj1 == obj2);
        }

        // Mixed overload so comparing against an object-typed value still uses value equality,
        // with Equals(object) applying the exact-type test.
        public static bool operator ==(MessageTemplate obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(MessageTemplate obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        // Equals is called on the MessageTemplate operand so its override decides the result
        // whichever side it is on.
        public static bool operator ==(object obj1, MessageTemplate obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, MessageTemplate obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Seeds with the base hash and folds each field in as h*397 ^ fieldHash; for example h
            // = 1 and a Name hash of 2 give 1*397 ^ 2 = 399. Overflow wraps unless the build
            // enables checked arithmetic, and the fields match those Equals compares.
            return (((base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name)) * 397 ^ EquatableUtils.GetObjectHashCode(Body)) * 397 ^ IsDefault.GetHashCode()) * 397 ^ OrderIndex.GetHashCode();
        }
    }

    [Serializable]
    [DataContract()]
    public class MessageTemplateHistory : MessageTemplate, IHistoryBase
    {
        [DataMember()]
        public Guid OriginalId { get; set; }

        [DataMember()]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// base.Equals binds to Equals(MessageTemplate) here, so the template fields must match
        /// before OriginalId and Operation are compared.
        /// </summary>
        public bool Equals(MessageTemplateHistory other)
        {
            if (!base.Equals(other))
                return false;

            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;

            if (obj == null)
                return false;

            if (obj.GetType() != this.GetType())
                return false;

            MessageTemplateHistory other = (MessageTemplateHistory)obj;
            return this.Equals(other);
        }

        public static bool operator ==(MessageTemplateHistory obj1, MessageTemplateHistory obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(MessageTemplateHistory obj1, MessageTemplateHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(MessageTemplateHistory obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(MessageTemplateHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, MessageTemplateHistory obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
                return true;

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, MessageTemplateHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Continues the same 397 chain from the template hash with OriginalId, then Operation.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
}

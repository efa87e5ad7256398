/*
 * Identifies an Outlook folder by the pair of a store ID and a folder ID, both fixed at
 * construction. Equality, hashing and the == and != operators all compare these two strings, with
 * string comparison and hashing delegated to EquatableUtils. ToString joins them for display.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Model
{
    [Serializable]
    [DataContract]
    public class OutlookFolderId : IEquatable<OutlookFolderId>
    {
        private readonly string ee;

        [DataMember]
        public string StoreId
        {
            get { return ee; }
        }

        private readonly string ef;

        [DataMember]
        public string FolderId
        {
            get { return ef; }
        }

        public OutlookFolderId(string storeId, string folderId)
        {
            ee = storeId;
            ef = folderId;
        }
        public override string ToString()
        {
            // Store "S1" with folder "F9" gives "S1\F9".
            return StoreId + "\\" + FolderId;
        }

        public override int GetHashCode()
        {
            // The StoreId hash is passed as the seed for the FolderId hash, so both fields feed
            // the result.
            int o = EquatableUtils.GetObjectHashCode<string>(StoreId);
            o = EquatableUtils.GetObjectHashCode<string>(FolderId, o);
            return o;
        }

        public bool Equals(OutlookFolderId other)
        {
            if (System.Object.ReferenceEquals(other, this))
                return true;
            // The cast to object keeps this null test from calling the overloaded == operators
            // below.
            if (((object)other == null))
                return false;

            return EquatableUtils.EqualTo<string>(StoreId, other.StoreId) &&
                   EquatableUtils.EqualTo<string>(FolderId, other.FolderId);
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;
            if (((object)obj == null))
                return false;
            // An exact type match is required, so a subclass instance with the same IDs is never
            // equal to a base instance.
            if (obj.GetType() != this.GetType())
                return false;

            OutlookFolderId o = (OutlookFolderId) obj;
            return Equals(o);
        }

        public static bool operator ==(OutlookFolderId obj1, OutlookFolderId obj2)
        {
            // This also returns true when both operands are null.
            if (System.Object.ReferenceEquals(obj1, obj2))
                return true;

            // The object casts keep these null tests from re-entering this operator.
            if (((object) obj1 == null) || ((object) obj2 == null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookFolderId obj1, OutlookFolderId obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets comparison against an object-typed value go through Equals(object), so any
        /// non-OutlookFolderId compares unequal.
        /// </summary>
        public static bool operator ==(OutlookFolderId obj1, Object obj2)
        {
            if (System.Object.ReferenceEquals(obj1, obj2))
                return true;
            if (((object) obj1 == null) || (obj2 == null))
                return false;
            
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookFolderId obj1, Object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Object obj1, OutlookFolderId obj2)
        {
            if (System.Object.ReferenceEquals(obj1, obj2))
                return true;
            if ((obj1 == null) || ((object) obj2 == null))
                return false;

            // Delegates to the OutlookFolderId operand, so the result does not depend on operand
            // order.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(Object obj1, OutlookFolderId obj2)
        {
            return !(obj1 == obj2);
        }
    }
}

/*
 * Defines a pair of Guids with value equality and binary serialization, and a plain holder for two
 * loosely typed items and a title. KeyValueIdPair's Equals, GetHashCode and ==/!= overloads all
 * come down to comparing KeyId and ValueId, after a reference check. WriteDataTo and SetDataFrom
 * write and read the two Guids in the same order.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using System.Diagnostics;

namespace PELDEBEX.ServerCluster.Common
{
    using Object = System.Object;
    [Item]
    [BinaryClass]
    [Serializable]
    public class KeyValueIdPair : CloneableObject<KeyValueIdPair>, IEquatable<KeyValueIdPair>, ICustomBinarySerializable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid _keyId;
        [Field("KeyId")]
        public Guid KeyId
        {
            get { return this._keyId; }
            set { this._keyId = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid _valueId;
        [Field("ValueId")]
        public Guid ValueId
        {
            get { return this._valueId; }
            set { this._valueId = value; }
        }

        public bool Equals(KeyValueIdPair other)
        {
            // The casts to System.Object force a reference comparison. Without them, the
            // overloaded == operators below would call back into Equals and recurse.
            if ((System.Object)other == (System.Object)this)
            {
                return true;
            }

            if (other == null)
                return false;

            return
                this.KeyId == other.KeyId
                && this.ValueId == other.ValueId;
        }

        public override bool Equals(Object obj)
        {
            if ((System.Object)obj == (System.Object)this)
            {
                return true;
            }
            if (obj == null)
                return false;

            // This is an exact type check, so an instance of a subclass never equals a
            // KeyValueIdPair, even when its Guids match.
            if (obj.GetType() != this.GetType())
                return false;

            KeyValueIdPair tempObject = (KeyValueIdPair)obj;
            return this.Equals(tempObject);
        }

        public override int GetHashCode()
        {
            // Both Guids are formatted into one string. Pairs that Equals finds equal therefore
            // give the same text and the same hash.
            String temp = String.Format("{0}{1}", this.KeyId, this.ValueId);
            return temp.GetHashCode();
        }

        public static bool operator ==(KeyValueIdPair obj1, KeyValueIdPair obj2)
        {
            if ((System.Object)obj1 == (System.Object)obj2)
            {
                return true;
            }
            else if ((System.Object)obj1 == null || (System.Object)obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(KeyValueIdPair obj1, KeyValueIdPair obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Overriding ==
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator ==(KeyValueIdPair obj1, object obj2)
        {
            // These object overloads let a pair be compared with an object-typed value. The result
            // goes through Equals(Object), so any operand that is not exactly a KeyValueIdPair
            // compares unequal.
            if ((System.Object)obj1 == (System.Object)obj2)
            {
                return true;
            }
            else if ((System.Object)obj1 == null || (System.Object)obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Overriding !=
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>	
        public static bool operator !=(KeyValueIdPair obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, KeyValueIdPair obj2)
        {
            if ((System.Object)obj1 == (System.Object)obj2)
            {
                return true;
            }
            else if ((System.Object)obj1 == null || (System.Object)obj2 == null)
                return false;

            // The operands are swapped so that the pair's own Equals does the comparison.
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, KeyValueIdPair obj2)
        {
            return !(obj1 == obj2);
        }
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            // SetDataFrom reads KeyId and then ValueId, so this write order must stay the same.
            writer.Write(this.KeyId);
            writer.Write(this.ValueId);
        }

        public void SetDataFrom(CustomBinaryReader reader)
        {
            this.KeyId = reader.ReadGuid();
            this.ValueId = reader.ReadGuid();
        }
        public KeyValueIdPair() : base()
        {
        }
    }

    /// <summary>
    /// Implements IClipadSyncEntity with virtual properties that hold two items and a display
    /// title; the setters store values as given.
    /// </summary>
    [Serializable]
    public class ClipadSyncEntity : IClipadSyncEntity
    {
        /// <summary>
        /// Object here is the file's alias for System.Object. Without that alias, the name would
        /// resolve to the PELDEBEX.ServerCluster.Object namespace.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Object _clipadItem;
        public virtual Object ClipadItem
        {
            get { return this._clipadItem; }
            set { this._clipadItem = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Object _item;
        public virtual Object Item
        {
            get { return this._item; }
            set { this._item = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _displayTitle;
        public virtual String DisplayTitle
        {
            get { return this._displayTitle; }
            set { this._displayTitle = value; }
        }
    }
}

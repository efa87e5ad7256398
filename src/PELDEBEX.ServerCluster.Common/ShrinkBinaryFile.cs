using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Shrinkable file data structure
    /// <remarks>
    /// 1. Query file path and name by file ID
    /// 2. Query file and metadata by file ID
    ///  - Update file attribute by update file record
    ///  - Insert file and metadata
    ///  
    /// 3. Delete file and metadata by server file object
    /// </remarks>
    /// </summary>
    [Item]
    [Serializable]
    public class ShrinkBinaryFile
    {
        public ShrinkBinaryFile()
        {
        }
        /// <summary>
        /// Constructor by primary key
        /// </summary>
        /// <param name="depotId"></param>
        /// <param name="binaryFileId"></param>
        /// <param name="objectPath"></param>
        public ShrinkBinaryFile(Guid depotId, Guid binaryFileId, String objectPath)
        {
            // Id, DepotId and ObjectPath together make up the value used by Equals and
            // GetHashCode.
            this.DepotId = depotId;
            this.Id = binaryFileId;
            this.ObjectPath = objectPath;
        }

        /// <summary>
        /// ID of the binary file
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid _id;
        [Field("Id")]
        public Guid Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _objectPath;
        [Field("ObjectPath")]
        public string ObjectPath
        {
            get { return this._objectPath; }
            set { this._objectPath = value; }
        }

        /// <summary>
        /// ID of the binary file depot
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid _depotId;
        [Field("DepotId")]
        public Guid DepotId
        {
            get { return this._depotId; }
            set { this._depotId = value; }
        }

        /// <summary>
        /// Class's Equal Method
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // The same reference is equal without comparing fields.
            if ((System.Object)obj == (System.Object)this)
            {
                return true;
            }

            if (obj == null)
                return false;

            // A subclass instance never equals a base instance, even with the same fields.
            if (obj.GetType() != this.GetType())
                return false;

            ShrinkBinaryFile tempObject = (ShrinkBinaryFile)obj;
            // ObjectPath is compared as text with case, so paths that differ only in letter case
            // are treated as different files.
            return
                 this.Id == tempObject.Id
                && this.DepotId == tempObject.DepotId
                && this.ObjectPath == tempObject.ObjectPath;
        }

        /// <summary>
        /// Overriding the == Operator
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator ==(ShrinkBinaryFile obj1, ShrinkBinaryFile obj2)
        {
            // The reference casts skip this overload and avoid endless recursion; two nulls count
            // as equal.
            if ((System.Object)obj1 == (System.Object)obj2)
            {
                return true;
            }
            else if ((System.Object)obj1 == null || (System.Object)obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Overriding the != Operator
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator !=(ShrinkBinaryFile obj1, ShrinkBinaryFile obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Overriding the GetHashCode() Operator
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash is built from the same three fields Equals compares, so equal objects hash
            // alike; a null ObjectPath formats as empty text.
            String temp = string.Format("{0}{1}{2}", this.DepotId, this.Id, this.ObjectPath);
            return temp.GetHashCode();
        }
    }
}

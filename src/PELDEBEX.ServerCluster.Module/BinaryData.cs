/*
 * A serializable holder pairing a length value with string data. Both properties are plain get/set
 * pass-throughs to private fields with no validation, so nothing ties DataSize to the actual
 * length of Data.
 */
using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Holds binary data of exported information
    /// </summary>
    [Serializable]
    public class BinaryData
    {
        #region Fields

        private long _DataSize;

        private string _Data;

        #endregion

        #region Instance Properties

        public long DataSize
        {
            get { return this._DataSize; }
            set { this._DataSize = value; }
        }

        public string Data
        {
            get { return this._Data; }
            set { this._Data = value; }
        }

        #endregion
    }
}

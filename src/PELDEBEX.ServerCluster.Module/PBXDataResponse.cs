/*
 * Wraps a single BinaryData payload together with error text, a type string and a total count. It
 * has the same shape as PBXResponse<T>, but carries one BinaryData object instead of a list.
 */
using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// PBX data responses which return binarys as data
    /// </summary>
    [Serializable]
    public class PBXDataResponse
    {
        #region Fields

        private string _Error;

        private string _Type;

        private BinaryData _Data;

        /// <summary>
        /// Set independently of Data; nothing here keeps it consistent with the payload.
        /// </summary>
        private int _Total;

        #endregion

        #region Instance Properties

        public string Error
        {
            get { return this._Error; }
            set { this._Error = value; }
        }

        public string Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }

        public BinaryData Data
        {
            get { return this._Data; }
            set { this._Data = value; }
        }

        public int Total
        {
            get { return this._Total; }
            set { this._Total = value; }
        }
        #endregion
    }
}

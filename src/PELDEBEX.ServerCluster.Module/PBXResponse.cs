/*
 * Generic serializable envelope holding a list of T results plus error text, a type string and a
 * total. Every property passes straight through to its field with no defaults, so Data stays null
 * until assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Class for standardising a response from a PBX.
    /// </summary>
    [Serializable]
    public class PBXResponse<T>
    {
        #region Fields

        private string _Error;

        private string _Type;

        /// <summary>
        /// Binary serialization of this object only succeeds if T and the assigned list type are
        /// serializable too.
        /// </summary>
        private IList<T> _Data;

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

        public IList<T> Data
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

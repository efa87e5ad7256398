/*
 * Holds a company's id and name as a small cloneable record, which the object layer maps to its Id
 * and Name fields and which data-contract serialization also exposes.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    [Object.Item]
    [DataContract]
    public class CompanyShort : CloneableObject<CompanyShort>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Guid _CompanyId;

        /// <summary>
        /// The property is named CompanyId but maps to the field named Id.
        /// </summary>
        [Object.Field("Id")]
        [DataMember]
        public Guid CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _CompanyName;

        [DataMember]
        [Object.Field("Name")]
        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }


        /// <summary>
        /// Display text is the name alone, so an unset name gives null.
        /// </summary>
        public override string ToString()
        {
            return CompanyName;
        }

    }
}

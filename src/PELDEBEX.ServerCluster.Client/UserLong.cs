/*
 * Holds a user's account and name data as plain settable properties with no validation or derived
 * state. ToString is the only behaviour: it builds a display name from the name parts.
 */
using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Client
{
    [Serializable()]
    [ItemAttribute]
	public class UserLong
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Guid _Id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Guid _RoleId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _EmailAddress;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _Password;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _FirstName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _LastName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _MiddleName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _IsRemoved;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        DateTime _Timestamp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int _Version;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _IsEnabled;

        /// <summary>
        /// Unlike ProjectLong, identity, version, timestamp and removal flags are stored directly
        /// on this object and can be set freely.
        /// </summary>
        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public Guid RoleId
        {
            get { return _RoleId; }
            set { _RoleId = value; }
        }
        public string EmailAddress
        {
            get { return _EmailAddress; }
            set { _EmailAddress = value; }
        }
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }
        public string MiddleName
        {
            get { return _MiddleName; }
            set { _MiddleName = value; }
        }
        public bool IsRemoved
        {
            get { return _IsRemoved; }
            set { _IsRemoved = value; }
        }

        public DateTime Timestamp
        {
            get { return _Timestamp; }
            set { _Timestamp = value; }
        }

        public int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; }
        }

        /// <summary>
        /// Appends FirstName, MiddleName and LastName in that order, skipping null or empty parts.
        /// For example, FirstName "A", MiddleName null and LastName "C" give "A C"; only MiddleName
        /// "B" gives "B"; all three empty give an empty string.
        /// </summary>
        public override string ToString()
        {
            var retVal = new System.Text.StringBuilder();

            if (!string.IsNullOrEmpty(FirstName)) retVal.Append(FirstName);
            if (!string.IsNullOrEmpty(MiddleName))
            {
                // A space is added only when something has already been written, so the result
                // never starts with a space or contains doubled spaces when a middle part is
                // missing.
                if (retVal.Length != 0) retVal.Append(' ');
                retVal.Append(MiddleName);
            }
            if (!string.IsNullOrEmpty(LastName))
            {
                if (retVal.Length != 0) retVal.Append(' ');
                retVal.Append(LastName);
            }

            return retVal.ToString();
        }
    }

}

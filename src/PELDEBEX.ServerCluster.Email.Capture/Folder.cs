/*
 * Describes a folder's settings: path, type, store and entry ids, default time zone id, a default
 * flag, delete and download flags, a DeleteAfter count and a list of EventReminder entries. Most
 * members are plain get/set state. Type is kept as a string and turned back into a FolderType on
 * every read. ToString returns Path, so string formatting of a Folder yields its path.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using System.Text.RegularExpressions;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    [Serializable]
    public class Folder
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _path;
        /// <summary>
        /// Holds the FolderType as its name string; it stays null until Type is first set.
        /// </summary>
        string m_type;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _storeId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _entryId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _defaultTimeZoneId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _isDefault;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _deleteEmail;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _deleteAfter;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _downloadEmail;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<EventReminder> _reminders;

        public string Path
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _path; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _path = value; }
        }

        public FolderType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Enum.Parse rebuilds the enum from the stored string on each read. Reading Type
                // before it has ever been set passes null and throws ArgumentNullException. A
                // string that is neither a member name nor a number throws ArgumentException.
                return (FolderType)Enum.Parse(typeof(FolderType), m_type);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // ToString gives the member name, or numeric text for a value with no named
                // member. Enum.Parse accepts both forms, so any assigned value reads back
                // unchanged.
                m_type = value.ToString();
            }
        }

        public string StoreId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _storeId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _storeId = value; }
        }

        public string EntryId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _entryId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _entryId = value; }
        }

        public bool IsDefault
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _isDefault; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _isDefault = value; }
        }

        public string DefaultTimeZoneId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _defaultTimeZoneId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _defaultTimeZoneId = value; }
        }

        public bool DeleteEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _deleteEmail; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _deleteEmail = value; }
        }

        public int DeleteAfter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _deleteAfter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _deleteAfter = value; }
        }

        public bool DownloadEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _downloadEmail; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _downloadEmail = value; }
        }

        public List<EventReminder> Reminders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _reminders; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _reminders = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Returns null while Path is unset.
            return Path;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Folder()
        {
        }
    }
}

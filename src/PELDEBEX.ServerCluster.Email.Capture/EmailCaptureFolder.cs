/*
 * Holds an email address and folder name pair as a stored item. Both values are lower-cased on
 * assignment, so inputs that differ only in letter case end up stored identically.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    [Serializable]
    [ItemAttribute("EmailCaptureFolder", true)]
    public class EmailCaptureFolder : ObjectBase<EmailCaptureFolder>
    {
        /// <summary>
        /// Here FieldAttribute sits on the backing fields, not on the properties.
        /// </summary>
        [FieldAttribute("EmailAddress")]
        private string m_emailAddress;
        [FieldAttribute("FolderName")]
        private string m_folderName;

        public string EmailAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return m_emailAddress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { m_emailAddress = value == null ? null : value.ToLowerInvariant(); }
        }

        public string FolderName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return m_folderName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { m_folderName = value == null ? null : value.ToLowerInvariant(); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmailCaptureFolder()
        {
        }
    }
}

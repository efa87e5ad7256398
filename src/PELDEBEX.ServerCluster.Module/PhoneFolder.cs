/*
 * Builds and creates the on-disk folder tree used for phone work at construction time. The
 * constructor stores the root and the directory proxy, then calls Init. Init resolves the root,
 * appends a "phone" folder, fills the path properties and creates any folders that are missing. It
 * then passes the temp folder to Disk.DeleteAllFiles. The properties are set only in Init, so
 * later callers read them after construction.
 */
using System;
using System.IO;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Module
{
    public partial class PhoneFolder : IPhoneFolder
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        #region members

        private string _root;
        /// <summary>
        /// Every existence check and folder creation goes through this proxy, so a test double can
        /// stand in for the real file system.
        /// </summary>
        private readonly IDirectory _directoryProxy;

        #endregion

        #region properties

        public string PhoneFailed { get; set; }
        public string PhoneUnprocessed { get; set; }
        public string RecordingFailed { get; set; }
        public string RecordingUnprocessed { get; set; }
        public string VoicemailFailed { get; set; }
        public string VoicemailUnprocessed { get; set; }
        public string Temp { get; set; }

        #endregion

        #region construction

        /// <summary>
        /// With a null root, Init falls back to the current working directory.
        /// </summary>
        public PhoneFolder()
            : this(null, new DirectoryProxy(new FileProxy()))
        {
        }

        public PhoneFolder(string root, IDirectory directoryProxy)
        {
            _root = root;
            _directoryProxy = directoryProxy;
            Init();
        }

        private void Init()
        {
            // A root whose second character is not ':' is treated as relative to the working
            // directory. For example, "data" becomes CurrentDirectory\data, while "D:\store" is
            // kept as given.
            if (!String.IsNullOrEmpty(_root) && (_root.Length < 2 || _root.Substring(1, 1) != ":"))
            {
                _root = Path.Combine(Environment.CurrentDirectory, _root);
            }
            if (_root != null)
            {
                try
                {
                    if (!_directoryProxy.Exists(_root))
                    {
                        _directoryProxy.CreateDirectory(_root);
                    }
                }
                catch (Exception)
                {
                    // Any failure to check or create the given root drops it, so the fallback
                    // below is used instead of an error.
                    _root = null;
                }
            }

            // use current working directory if either folder entry is not provided or the folder structure cannot be created
            if (_root == null)
            {
                _root = Environment.CurrentDirectory;
            }


            // The property paths below sit under this "phone" folder and add a second level. For
            // example, root D:\store gives D:\store\phone\phone\failed and D:\store\phone\temp.
            _root = Path.Combine(_root, "phone");
            Logger.LogInformation("Setting the Phone folder to {root}", _root);

            PhoneFailed = Path.Combine(_root, "phone", "failed");
            PhoneUnprocessed = Path.Combine(_root, "phone", "unprocessed");
            RecordingFailed = Path.Combine(_root, "recording", "failed");
            RecordingUnprocessed = Path.Combine(_root, "recording", "unprocessed");
            VoicemailFailed = Path.Combine(_root, "voicemail", "failed");
            VoicemailUnprocessed = Path.Combine(_root, "voicemail", "unprocessed");
            Temp = Path.Combine(_root, "temp");

            // All folders must exist before the temp cleanup runs, because it targets the Temp
            // path created just above.
            try
            {
                if(!_directoryProxy.Exists(_root))
                    _directoryProxy.CreateDirectory(_root);
                if (!_directoryProxy.Exists(PhoneFailed))
                    _directoryProxy.CreateDirectory(PhoneFailed);
                if (!_directoryProxy.Exists(PhoneUnprocessed))
                    _directoryProxy.CreateDirectory(PhoneUnprocessed);
                if (!_directoryProxy.Exists(RecordingFailed))
                    _directoryProxy.CreateDirectory(RecordingFailed);
                if (!_directoryProxy.Exists(RecordingUnprocessed))
                    _directoryProxy.CreateDirectory(RecordingUnprocessed);
                if (!_directoryProxy.Exists(VoicemailFailed))
                    _directoryProxy.CreateDirectory(VoicemailFailed);
                if (!_directoryProxy.Exists(VoicemailUnprocessed))
                    _directoryProxy.CreateDirectory(VoicemailUnprocessed);
                if (!_directoryProxy.Exists(Temp))
                    _directoryProxy.CreateDirectory(Temp);

                Disk.DeleteAllFiles(Temp, false);
            }
            catch (Exception e)
            {
                // Any failure in creation or cleanup is wrapped, so construction fails with this
                // message and the inner exception.
                throw new ApplicationException("The Phones folder structure could not be created.", e);
            }
        }

        #endregion
    }
}

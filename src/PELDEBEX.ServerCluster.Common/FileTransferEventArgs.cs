/*
 * Carries a snapshot of transfer progress for event handlers: the total and transferred byte
 * counts, plus either a direction or a file name and completion flag, depending on which
 * constructor built it. All fields are readonly, so each progress step needs a new instance. The
 * percentage and message are computed on every read from the two byte counts.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Arguments for binary file transfer events
    /// </summary>
    public class FileTransferEventArgs : EventArgs
    {
        private readonly long _bytesTotal;
        private readonly long _bytesTransferred;
        /// <summary>
        /// The initializer runs before either constructor body. The progress constructor never sets
        /// this field, so it leaves it as DownloadFromServerToClient.
        /// </summary>
        private readonly BinaryFileTransferType _fileTransferType = BinaryFileTransferType.DownloadFromServerToClient;
        private readonly string _filename;
        private readonly Boolean _completed;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bytesTotal"></param>
        /// <param name="bytesTransferred"></param>
        /// <param name="fileTransferType"></param>
        public FileTransferEventArgs(long bytesTotal, long bytesTransferred, BinaryFileTransferType fileTransferType)
        {

            // This constructor leaves Filename null and IsCompleted false.
            this._bytesTotal = bytesTotal;
            this._bytesTransferred = bytesTransferred;
            this._fileTransferType = fileTransferType;
        }

        /// <summary>
        /// Progress constructor
        /// </summary>
        /// <param name="bytesTotal"></param>
        /// <param name="bytesTransferred"></param>
        /// <param name="filename"></param>
        /// <param name="completedFlag"></param>
        public FileTransferEventArgs(long bytesTotal, long bytesTransferred, string filename, Boolean completedFlag)
        {
            this._bytesTotal = bytesTotal;
            this._bytesTransferred = bytesTransferred;
            this._filename = filename;
            this._completed = completedFlag;
        }

        public long BytesTotal
        {
            get { return this._bytesTotal; }
        }

        public long BytesTransferred
        {
            get { return this._bytesTransferred; }
        }

        public Double BytesPercent
        {
            get
            {
                // A zero total returns 0 instead of dividing by zero. Otherwise 100D makes the
                // product a double, so it cannot overflow a long; for example, 512 of 2048 bytes
                // gives 25.0.
                if (_bytesTotal == 0) return 0;
                else return (_bytesTransferred * 100D) / _bytesTotal;
            }
        }

        public string Message
        {
            // Format #.## rounds to two places and drops trailing zeros: 25.0 gives "25 %", 33.333
            // gives "33.33 %", and 0 gives " %" because # prints no digit for zero.
            get { return string.Format("{0:#.##} %", this.BytesPercent); }
        }
        /// <summary>
        /// Current file in process
        /// </summary>
        public String Filename
        {
            get { return this._filename; }
        }
        /// <summary>
        /// File Transfer is complete
        /// </summary>
        public Boolean IsCompleted
        {
            get
            {
                return _completed;
            }
        }
        public BinaryFileTransferType BinaryFileTransferType
        {
            get
            {
                return this._fileTransferType;
            }
        }
    }
}

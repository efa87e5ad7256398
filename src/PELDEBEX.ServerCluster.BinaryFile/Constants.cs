/*
 * Holds one shared string constant; the private constructor keeps the class from being
 * instantiated.
 */
namespace PELDEBEX.ServerCluster.BinaryFile
{
    public class Constants
    {
        public const string
            FileTransferServerRem = "filetransfer.rem";

        #region Private Constructor
        private Constants()
        { }
        #endregion
    }// Constants
}// PELDEBEX.ServerCluster.BinaryFile

/*
 * Turns an exception into a logged DatabaseException that carries an ErrorCode. Callers get the
 * shared instance from InstanceOf and pass Load the failing location and the exception. Load
 * writes the error to the class logger, picks a code from the exception's exact runtime type name,
 * and throws. Every path through Load ends in a throw, so a call to it never returns normally. SQL
 * Server errors get a finer code from GetErrorCode.
 */
namespace PELDEBEX.ServerCluster.Database
{
    using System.Data.SqlClient;
    using System.Reflection;
    using PELDEBEX.ServerCluster.CustomException;
    using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;

    /// <summary>
    /// The error catcher.
    /// </summary>
    public class Error
    {
        private static readonly ILogger AppLogger = PELDEBEX.Utils.Common.AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        
        /// <summary>
        /// The instance of this <see cref="Error"/>
        /// </summary>
        private static Error instance;

        /// <summary>
        /// Initializes a new instance of the <see cref="Error"/> class.
        /// </summary>
        internal Error()
        {
        }

        /// <summary>
        /// Get Instance of this object.
        /// </summary>
        /// <returns>
        /// Return <see cref="Error"/>
        /// </returns>
        public static Error InstanceOf()
        {
            // The instance is created on the first call and reused after that, so every caller
            // shares one Error.
            return instance ?? (instance = new Error());
        }

        /// <summary>
        /// Load the error and write the error to logger.
        /// </summary>
        /// <param name="cls">
        /// Location of the error.
        /// </param>
        /// <param name="ex">
        /// The ex.
        /// </param>
        public void Load(string cls, System.Exception ex)
        {
            // Logging comes first, with cls as the message, so the original exception is recorded
            // before it is thrown again wrapped.
            AppLogger.LogError(ex, cls);

            // Matching on the full type name string picks only the exact runtime type.
            // ObjectDisposedException derives from InvalidOperationException, yet it lands in its
            // own case below. Any type not listed by its exact name, even a subclass of a listed
            // one, falls through to ErrorCode.Error.
            switch (ex.GetType().ToString())
            {
                case "System.Data.SqlClient.SqlException":
                    {
                        // The cast holds because the name matched SqlException exactly. The code
                        // comes from the error's line number.
                        throw new DatabaseException(this.GetErrorCode((SqlException)ex), ex);
                    }

                case "PELDEBEX.eDocbox.CustomException.ServerUnexpectedException":
                    {
                        throw new DatabaseException(ErrorCode.Database, ex);
                    }

                case "PELDEBEX.CustomException.ServerUnexpectedException":
                    {
                        throw new DatabaseException(ErrorCode.Database, ex);
                    }

                case "System.InvalidCastException":
                    {
                        throw new DatabaseException(ErrorCode.ConverseData, ex);
                    }

                case "System.InvalidOperationException":
                    {
                        throw new DatabaseException(ErrorCode.InvalidSequence, ex);
                    }

                case "System.IO.FileNotFoundException":
                    {
                        throw new DatabaseException(ErrorCode.FileNotFound, ex);
                    }

                case "System.FormatException":
                    {
                        throw new DatabaseException(ErrorCode.Format, ex);
                    }

                case "System.IndexOutOfRangeException":
                    {
                        throw new DatabaseException(ErrorCode.IndexOutOfRange, ex);
                    }

                case "System.NullReferenceException":
                    {
                        throw new DatabaseException(ErrorCode.ObjectReference, ex);
                    }

                case "System.ArgumentOutOfRangeException":
                    {
                        throw new DatabaseException(ErrorCode.ArgumentOutOfRange, ex);
                    }

                case "System.ObjectDisposedException":
                    {
                        throw new DatabaseException(ErrorCode.Disposed, ex);
                    }

                case "System.InvalidProgramException":
                    {
                        throw new DatabaseException(ErrorCode.InvalidProgramme, ex);
                    }

                case "System.TimeoutException":
                    {
                        throw new DatabaseException(ErrorCode.TimeOut, ex);
                    }
            }

            // Reached when no case matched. Like every branch above, it keeps the original
            // exception as the inner exception.
            throw new DatabaseException(ErrorCode.Error, ex);
        }

        /// <summary>
        /// Is only available for sql server trigger.
        /// </summary>
        /// <param name="ex">
        /// The Sql Exception.
        /// </param>
        /// <returns>
        /// Return the specific error code.
        /// </returns>
        public ErrorCode GetErrorCode(SqlException ex)
        {
            if (ex.LineNumber == 11 || ex.LineNumber == 17)
            {
                return ErrorCode.ExistedDatabase;
            }

            return ErrorCode.SqlError;
        }
    }
}

using System;

namespace PELDEBEX.ServerCluster.CustomException
{
    /// <summary>
    /// What went wrong in the database layer.
    /// </summary>
    public enum ErrorCode
    {
        Error,
        Database,
        SqlError,
        ExistedDatabase,
        ConverseData,
        InvalidSequence,
        FileNotFound,
        Format,
        ArgumentOutOfRange,
        IndexOutOfRange,
        ObjectReference,
        InvalidProgramme,
        Disposed,
        TimeOut,
        SI09424_C,
        SI09425_C
    }

    /// <summary>
    /// A failure of the database layer, with its error code.
    /// </summary>
    [Serializable]
    public class DatabaseException : Exception
    {
        public DatabaseException(ErrorCode errorCode) : this(errorCode, null)
        {
        }

        public DatabaseException(ErrorCode errorCode, Exception innerException) : base(errorCode.ToString(), innerException)
        {
            ErrorCode = errorCode;
        }

        public ErrorCode ErrorCode { get; }
    }

    /// <summary>
    /// Names of the call headers that the database layer reads.
    /// </summary>
    public static class WebHeaderKeyConstants
    {
        /// <summary>The header holding the id of the user who makes the change.</summary>
        public const string write_d6aab370c21e439c9ed41a9cf1eac262 = PELDEBEX.Utils.Common.ContextHeader.UserIdHeaderName;
    }
}

/*
 * Runs SQL text against one Connection for either SQL Server or MariaDB/MySQL, binding Parameters
 * to a single command object that every call reuses. Each call prepares the command, opens the ADO
 * connection if needed and executes. Outside a transaction the connection is closed again after
 * each call; inside one opened by BeginTransaction it stays open until CommitTransaction or
 * RollbackTransaction. Query leaves its reader on Connection.ADOReader for the caller to read
 * from. Exceptions are not rethrown: they are logged with the command text and handed to the
 * shared Error object, and the method returns its default value.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using PELDEBEX.ServerCluster.CustomException;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Database
{
    public class Access: IDisposable
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        #region Private

        /// <summary>
        /// Shared instance from Error.InstanceOf; every catch block hands its exception to it with
        /// this class's name instead of rethrowing.
        /// </summary>
        private readonly Error _errorObj;

        /// <summary>
        /// Holds the ADO objects of one opened session. Every execute method and ShutDown
        /// dereference it without a null check, so it must be set before any of them is called.
        /// </summary>
        private Connection _connection;

        private bool _replicateMode;

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves Connection null, so a Connection has to be assigned through the property before
        /// any command runs; Dispose then has nothing to close.
        /// </summary>
        public Access()
        {
            _errorObj = Error.InstanceOf();
        }

        public Access(Connection connection)
        {
            _errorObj = Error.InstanceOf();
            Connection = connection;
        }

        #endregion

        #region Properties

        public Connection Connection
        {
            get => _connection;
            set => _connection = value;
        }

        public bool ReplicationMode
        {
            get => _replicateMode;
            set => _replicateMode = value;
        }

        #endregion

        #region Function and Method

        /// <summary>
        /// Hands the connection to the Connect singleton, which disposes its adapter, reader,
        /// command, ADO connection and transaction.
        /// </summary>
        public void Dispose()
        {
            if (Connection != null)
            {
                Connect.InstanceOf().Close(Connection);
            }
        }

        //Create Access instance
        public static Access NewAccess()
        {
            // Passes an empty client id and, through the next overload, an empty connection string
            // name, so Connect looks up the entry stored under that name and throws
            // ApplicationException if none exists.
            return NewAccess(string.Empty);
        }

        //Create Access instance
        public static Access NewAccess(string clientId)
        {
            return NewAccess(clientId,"");
        }

        //Create Access instance
        public static Access NewAccess(string clientId, string name)
        {
            // Connect.Open only builds the ADO objects; the database connection itself is opened
            // by the first execute call.
            return new Access(Connect.InstanceOf().Open(clientId, name));
        }

        /// <summary>
        /// Rebuilds the one ADOCommand shared by all calls on this Connection. The parameter list
        /// is cleared first so values bound by an earlier call are not sent again. commandTimeout
        /// is in seconds, like ADO.NET's CommandTimeout.
        /// </summary>
        private void PrepareCommand(string command, Parameters commandParams, int commandTimeout = 30)
        {
            // Only SqlClient and MySql connections are prepared; any other provider leaves the
            // command text and parameters untouched.
            switch (Connection.DataProviderType)
            {
                case DataProviderType.Sql:
                    var sqlCmdObj = (SqlCommand) Connection.ADOCommand;
                    sqlCmdObj.CommandTimeout = commandTimeout;
                    sqlCmdObj.Parameters.Clear();
                    sqlCmdObj.CommandText = command;
                    if (commandParams != null)
                    {
                        for (var i = 0; i < commandParams.Total; i++)
                        {
                            var dbTyp = commandParams.GetParamType(i);
                            var paramName = commandParams.GetParamName(i);
                            var paramValue = commandParams.GetParamValue(i);
                            SqlParameter param;
                            // A null value has no runtime type to map, so it is bound as DBNull on
                            // an untyped parameter; otherwise Parameter.GetSqlParameter builds the
                            // parameter from the value's runtime type and the type stored in
                            // Parameters.
                            if (paramValue == null)
                            {
                                param = Parameter.GetSqlParameter(sqlCmdObj);
                                param.Value = DBNull.Value;
                            }
                            else
                            {
                                param = Parameter.GetSqlParameter(sqlCmdObj, paramValue.GetType(), dbTyp);
                                param.Value = paramValue;
                            }

                            param.ParameterName = paramName;
                            param.Direction = ParameterDirection.Input;
                            sqlCmdObj.Parameters.Add(param);
                        }
                    }

                    break;
                case DataProviderType.MySql:
                    var dbCommand = Connection.ADOCommand;
                    dbCommand.CommandTimeout = commandTimeout;
                    dbCommand.Parameters.Clear();
                    // MariaDB has no table hints: SQL Server's NOLOCK, which the load-all queries carry, is left out.
                    dbCommand.CommandText = command.Replace(" (NOLOCK)", string.Empty);
                    for (var i = 0; commandParams != null && i < commandParams.Total; i++)
                    {
                        // Only the name and the value are bound here; the type stored in
                        // Parameters is not passed, and null is sent as DBNull.
                        var param = dbCommand.CreateParameter();
                        param.ParameterName = commandParams.GetParamName(i);
                        param.Value = commandParams.GetParamValue(i) ?? DBNull.Value;
                        dbCommand.Parameters.Add(param);
                    }
                    break;
            }
        }

        private int SelectIdentity()
        {
            // On SQL Server @@IDENTITY also returns identities made by triggers, so the id can come
            // from another table the insert touched; InsertWithAutoIncrementId reads it on MariaDB only.
            PrepareCommand("SELECT @@IDENTITY;", new Parameters());
            // This must run on the same open connection as the insert, because @@IDENTITY belongs
            // to the session. An id above int range makes Convert.ToInt32 throw, and the caller's
            // catch then leaves -1.
            var retUnique = Convert.ToInt32(Connection.ADOCommand.ExecuteScalar());
            return retUnique;
        }
        #endregion

        /// <summary>
        ///     Execute Query
        /// </summary>
        public void Query(string command, Parameters commandParams = null, int commandTimeout = 30)
        {
            try
            {
                PrepareCommand(command, commandParams, commandTimeout);
                // A reader from an earlier Query still open on this connection would block the new
                // ExecuteReader, so it is closed first. When that reader was opened with
                // CloseConnection, closing it also closes the ADO connection, which the next check
                // reopens.
                if (Connection.ADOReader!=null && !Connection.ADOReader.IsClosed) 
                { 
                    Connection.ADOReader.Close(); 
                }
                if (Connection.ADOConnection.State != ConnectionState.Open)
                {
                    Connection.ADOConnection.Open();
                }

                // Outside a transaction the reader owns the connection, so closing the reader
                // closes the connection too. Inside a transaction the connection must stay open
                // for later commands, so the plain overload is used. Rows are read from
                // Connection.ADOReader, which the next Query or Connect.Close closes.
                Connection.ADOReader = Connection.ADOTransaction == null
                    ? Connection.ADOCommand.ExecuteReader(CommandBehavior.CloseConnection)
                    : Connection.ADOCommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                // ADOReader is not reset here, so after a failure it may still be an older or
                // already closed reader. Parameter values are written at debug level only.
                Logger.LogError(ex, "Query: {Command}", command);
                if (commandParams != null)
                {
                    for (var i = 0; i < commandParams.Total; i++)
                    {
                        var paramName = commandParams.GetParamName(i);
                        var paramValue = commandParams.GetParamValue(i);
                        Logger.LogDebug("key:{Key},val:{Val}", paramName, paramValue);
                    }
                }
                _errorObj.Load(GetType().Name, ex);
            }
        }

        public int InsertWithAutoIncrementId(string command, Parameters commandParams)
        {
            var autoid = -1;
            try
            {
                // SQL Server's @@IDENTITY can come from a trigger's insert, so there the insert's own
                // id is read with SCOPE_IDENTITY in the same batch; MariaDB's @@IDENTITY already is.
                var isSql = Connection.DataProviderType == DataProviderType.Sql;
                PrepareCommand(isSql ? command + Environment.NewLine + "SELECT SCOPE_IDENTITY();" : command, commandParams);
                if (Connection.ADOConnection.State != ConnectionState.Open)
                {
                    Connection.ADOConnection.Open();
                }

                // On SQL Server result is the id; on MariaDB it is the affected row count. That is
                // why the MariaDB id is fetched separately, and why the logged Insert Result means
                // a different thing on each provider.
                var result = isSql ? Connection.ADOCommand.ExecuteScalar() : Connection.ADOCommand.ExecuteNonQuery();
                // The id is read before Close because SelectIdentity needs the same session. If no
                // row was inserted, SCOPE_IDENTITY yields DBNull, Convert.ToInt32 throws
                // InvalidCastException and the method returns -1.
                if (Connection.ADOTransaction == null)
                {
                    autoid = isSql ? Convert.ToInt32(result) : SelectIdentity();
                    Connection.ADOConnection.Close();
                }
                else
                {
                    autoid = isSql ? Convert.ToInt32(result) : SelectIdentity();
                }
                Logger.LogDebug("Insert Query: {Command}", command);
                Logger.LogDebug("Insert Result: {Result}", result);
                
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Insert: {Command}", command);
                _errorObj.Load(GetType().Name, ex);
            }
            return autoid;
        }

        /// <summary>
        ///     Overload from Insert
        ///     support for transation
        /// </summary>
        public void Insert(string command, Parameters commandParams)
        {
            try
            {
                PrepareCommand(command, commandParams);
                if (Connection.ADOConnection.State != ConnectionState.Open)
                {
                    Connection.ADOConnection.Open();
                }

                var result = Connection.ADOCommand.ExecuteNonQuery();
                if (Connection.ADOTransaction == null)
                {
                    Connection.ADOConnection.Close();
                }
                Logger.LogDebug("Insert Query: {Command}", command);
                Logger.LogDebug("Insert Result: {Result}", result);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Insert: {Command}", command);
                _errorObj.Load(GetType().Name, ex);
            }
        }

        /// <summary>
        ///     Execute Update
        /// </summary>
        public int Update(string command, Parameters commandParams)
        {
            var result = 0;
            try
            {
                PrepareCommand(command, commandParams);
                if (Connection.ADOConnection.State != ConnectionState.Open)
                {
                    Connection.ADOConnection.Open();
                }

                if (Connection.ADOTransaction == null)
                {
                    result = Connection.ADOCommand.ExecuteNonQuery();
                    Connection.ADOConnection.Close();
                }
                else
                {
                    result = Connection.ADOCommand.ExecuteNonQuery();
                }

                Logger.LogDebug("Update Query: {Command}", command);
                Logger.LogDebug("Update Result: {Result}", result);
                
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Update: {Command}", command);
                if (commandParams != null)
                {
                    for (var i = 0; i < commandParams.Total; i++)
                    {
                        var paramName = commandParams.GetParamName(i);
                        var paramValue = commandParams.GetParamValue(i);
                        // Unlike the other catch blocks, values are logged as strings here, with
                        // null shown as empty.
                        Logger.LogDebug("key:{Key},val:{Val}", paramName, paramValue == null ? string.Empty : paramValue.ToString());
                    }
                }
                _errorObj.Load(GetType().Name, ex);
            }
            return result;
        }

        /// <summary>
        ///     Overload Update
        ///     Execute Update without any parameter
        /// </summary>
        public int Update(string command)
        {
            // An empty Parameters still goes through PrepareCommand, so the command runs with its
            // parameter list cleared.
            return Update(command, new Parameters());
        }

        /// <summary>
        ///     Execute Delete
        /// </summary>
        public int Delete(string command, Parameters commandParams)
        {
            var result = 0;
            try
            {
                PrepareCommand(command, commandParams);
                if (Connection.ADOConnection.State != ConnectionState.Open)
                {
                    Connection.ADOConnection.Open();
                }

                if (Connection.ADOTransaction == null)
                {
                    result = Connection.ADOCommand.ExecuteNonQuery();
                    Connection.ADOConnection.Close();
                }
                else
                {
                    result = Connection.ADOCommand.ExecuteNonQuery();
                }

                Logger.LogDebug("Delete Query: {Command}", command);
                Logger.LogDebug("Delete Result: {Result}", result);
                
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Delete: {Command}", command);
                if (commandParams != null)
                {
                    for (var i = 0; i < commandParams.Total; i++)
                    {
                        var paramName = commandParams.GetParamName(i);
                        var paramValue = commandParams.GetParamValue(i);
                        Logger.LogDebug("key:{Key},val:{Val}", paramName, paramValue);
                    }
                }
                _errorObj.Load(GetType().Name, ex);
            }
            return result;
        }

        /// <summary>
        ///     Overload Delete
        ///     Execute Delete without any parameter
        /// </summary>
        public int Delete(string command)
        {
            return Delete(command, new Parameters());
        }

        /// <summary>
        ///     Execute Other
        /// </summary>
        public int ExecuteCommand(string command, Parameters commandParams, int commandTimeout = 30)
        {
            var result = 0;
            try
            {
                PrepareCommand(command, commandParams, commandTimeout);
                if (Connection.ADOConnection.State != ConnectionState.Open)
                {
                    Connection.ADOConnection.Open();
                }

                if (Connection.ADOTransaction == null)
                {
                    result = Connection.ADOCommand.ExecuteNonQuery();
                    Connection.ADOConnection.Close();
                }
                else
                {
                    result = Connection.ADOCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "ExecuteCommand: {Command}", command);
                if (commandParams != null)
                {
                    for (var i = 0; i < commandParams.Total; i++)
                    {
                        var paramName = commandParams.GetParamName(i);
                        var paramValue = commandParams.GetParamValue(i);
                        Logger.LogDebug("key:{Key},val:{Val}", paramName, paramValue);
                    }
                }
                _errorObj.Load(GetType().Name, ex);
            }
            return result;
        }

        /// <summary>
        ///     Overload ExecuteCommand
        ///     Execute ExecuteCommand without any parameters
        /// </summary>
        public   int ExecuteCommand(string command)
        {
            return ExecuteCommand(command, new Parameters());
        }

        /// <summary>
        ///     support for search multi Insert,Update,Select Method
        /// </summary>
        public void BeginTransaction(IsolationLevel level = IsolationLevel.RepeatableRead)
        {
            try
            {
                if (Connection.ADOConnection.State != ConnectionState.Open)
                {
                    Connection.ADOConnection.Open();
                }

                // Converts by member name into System.Data.IsolationLevel; for example
                // RepeatableRead becomes System.Data.IsolationLevel.RepeatableRead. A name with no
                // matching member makes Enum.Parse throw into the catch.
                var isolationLevel = (System.Data.IsolationLevel) Enum.Parse(typeof(System.Data.IsolationLevel), level.ToString());
                Connection.ADOTransaction = Connection.ADOConnection.BeginTransaction(isolationLevel);
                // The shared command must be enlisted, since SqlClient will not run a command on a
                // connection with a pending local transaction unless the command's Transaction is
                // set.
                Connection.ADOCommand.Transaction = Connection.ADOTransaction;
            }
            catch (Exception ex)
            {
                Logger.LogError("BeginTransaction");
                _errorObj.Load(GetType().Name, ex);
            }
        }

        /// <summary>
        ///     support for commit multi Insert,Update,Select Method
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                // Commit, Close and clearing ADOTransaction run in this order. If Commit throws,
                // the connection stays open and ADOTransaction stays set, so later commands still
                // run inside it. With no transaction begun, the null ADOTransaction throws and the
                // error lands in the catch.
                Connection.ADOTransaction.Commit();
                Connection.ADOConnection.Close();
                Connection.ADOTransaction = null;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "CommitTransaction");
                _errorObj.Load(GetType().Name, ex);
            }
        }

        /// <summary>
        ///     support for rollback multi Insert,Update,Select Method
        /// </summary>
        public void RollbackTransaction()
        {
            try
            {
                // Rollback follows the same order as commit, and a throwing Rollback leaves the
                // transaction state as it was.
                Connection.ADOTransaction.Rollback();
                Connection.ADOConnection.Close();
                Connection.ADOTransaction = null;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "RollbackTransaction");
                _errorObj.Load(GetType().Name, ex);
            }
        }

        public void ShutDown()
        {
            // Only LocalDB connections get this statement. It goes through ExecuteCommand, so
            // failures are logged and handed to Error rather than thrown.
            if (Connection.IsSqlServerLocalDB)
            {
                ExecuteCommand("SHUTDOWN S1;");
            }
        }
    }
}

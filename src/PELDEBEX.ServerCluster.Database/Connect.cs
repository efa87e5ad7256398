/*
 * Keeps one process-wide instance that holds the configured connection strings and turns a named
 * entry into a Connection carrying a SqlClient or MySql ADO connection and command. Config must
 * run first to load the entries; Open then looks them up by name, and Close disposes everything a
 * Connection holds. CheckDbConnection opens and closes a connection to test that the database can
 * be reached.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using Microsoft.Extensions.Logging;
using System.Reflection;
using PELDEBEX.ServerCluster.CustomException;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Database
{
    public class Connect
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        private ConnectionStringSettingsCollection _connectionStringSettings;
        /// <summary>
        /// Created on the first InstanceOf call and returned by every later call.
        /// </summary>
        private static Connect _accessInstance;

        #region Constructor

        private Connect ()
        {
            Init ();
        }

        public static Connect InstanceOf ()
        {
            return _accessInstance ?? (_accessInstance = new Connect ());
        }

        private void Init ()
        {
            // Starts empty, so calling Open before any Config finds no entry and throws
            // ApplicationException.
            _connectionStringSettings = new ConnectionStringSettingsCollection ();
        }

        #endregion

        #region Action

        public void Config (string dllPath)
        {
            Config (dllPath, ConfigurationManager.ConnectionStrings);
        }

        public void Config (string dllPath, string connectionStringName)
        {
            Config (dllPath, ConfigurationManager.ConnectionStrings, connectionStringName);
        }

        public void Config (string dllPath, ConnectionStringSettingsCollection connectionStrings)
        {
            Config (dllPath, connectionStrings, "");
        }

        public void Config (string dllPath, ConnectionStringSettingsCollection connectionStrings, string connectionStringName)
        {
            // Replaces all earlier entries with the given collection; dllPath is passed on to
            // TypeInfoCollection.Init.
            _connectionStringSettings = connectionStrings;
            TypeInfoCollection.Init (dllPath);
            Logger.LogInformation ("Database connection has been configed");
            Error.InstanceOf ();
        }

        public void Config (string dllPath, string name, string connectionString, string providerName)
        {
            // Builds a one-entry collection, so Open must be called with this same name to find
            // the entry.
            var connectionStrings = new ConnectionStringSettingsCollection ();
            var connectionStringSetting = new ConnectionStringSettings (name, connectionString, providerName);
            connectionStrings.Add (connectionStringSetting);
            Config (dllPath, connectionStrings);
        }

        public Connection Open (string clientId)
        {
            return Open (clientId, "");
        }

        public Connection Open (string clientId, string connectionStringName)
        {
            // The collection's indexer returns null for an unknown name rather than throwing,
            // hence the explicit check below.
            var ConnectionSetting = _connectionStringSettings[connectionStringName];
            if (ConnectionSetting == null)
            {
                throw new ApplicationException ($"Can not find ConnectionSetting:{connectionStringName}");
            }
            var connection = new Connection ();
            // Only providers whose name contains "MySql" or "SqlClient" get a command; any other
            // provider leaves ADOCommand null and the next assignment throws.
            if (ConnectionSetting.ProviderName.IndexOf ("MySql", StringComparison.OrdinalIgnoreCase) != -1)
            {
                connection.DataProviderType = DataProviderType.MySql;
                connection.ADOConnection = new MySql.Data.MySqlClient.MySqlConnection (ConnectionSetting.ConnectionString);
                connection.ADOCommand = new MySql.Data.MySqlClient.MySqlCommand ();
            }
            else if (ConnectionSetting.ProviderName.IndexOf ("SqlClient", StringComparison.OrdinalIgnoreCase) != -1)
            {
                var builder = new SqlConnectionStringBuilder(ConnectionSetting.ConnectionString);
                // A data source containing "(localdb)", in any letter case, marks the connection
                // so that Access.ShutDown acts on it.
                if (builder.DataSource.IndexOf("(localdb)", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    connection.IsSqlServerLocalDB = true; 
                } 
                connection.DataProviderType = DataProviderType.Sql;
                connection.ADOConnection = new SqlConnection (ConnectionSetting.ConnectionString);
                connection.ADOCommand = new SqlCommand ();

            }

            // The ADO connection is created here but not opened; Access opens it on first use.
            // Status is set to Open although the ADO connection is still closed.
            connection.ADOCommand.Connection = connection.ADOConnection;
            connection.ClientId = clientId;
            connection.Status = Status.Open;
            return connection;
        }

        /// <summary>
        /// Disposes the adapter, reader, command, ADO connection and transaction, in that order.
        /// Cancel and Close on an open connection are wrapped so their failures are only logged and
        /// the remaining disposal still runs. A Connection with a null ADOConnection or ADOCommand
        /// makes this method throw.
        /// </summary>
        public void Close (Connection connection)
        {
            if (connection.ADOAdapter != null)
            {
                connection.ADOAdapter.Dispose ();
            }
            if (connection.ADOReader != null)
            {
                if (!connection.ADOReader.IsClosed)
                {
                    connection.ADOReader.Close ();
                }
                connection.ADOReader.Dispose ();
            }
            if (connection.ADOConnection.State == System.Data.ConnectionState.Open)
            {
                try
                {
                    connection.ADOCommand.Cancel ();
                }
                catch (Exception EX)
                {
                    Logger.LogError(EX, "close");
                }
            }
            connection.ADOCommand.Dispose ();
            if (connection.ADOConnection.State == System.Data.ConnectionState.Open)
            {
                try
                {
                    connection.ADOConnection.Close ();
                }
                catch (Exception EX)
                {
                    Logger.LogError(EX, "close");
                }
            }
            connection.ADOConnection.Dispose ();
            if (connection.ADOTransaction != null)
            {
                connection.ADOTransaction.Dispose ();
            }
        }

        public bool CheckDbConnection ()
        {
            return CheckDbConnection ("");
        }

        public bool CheckDbConnection (string name)
        {
            try
            {
                // name is passed as the client id, not as the connection string name, so the entry
                // stored under the empty name is the one tested. Any exception, including a
                // missing entry, returns false.
                var connection = Open (name, "");
                connection.ADOConnection.Open ();
                connection.ADOConnection.Close ();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}

/*
 * Creates SqlParameter objects from a command and can preset their SQL type.
 */
namespace PELDEBEX.ServerCluster.Database
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public static class Parameter
    {
        public static SqlParameter GetSqlParameter(SqlCommand cmd)
        {
            return cmd.CreateParameter();
        }

        public static SqlParameter GetSqlParameter(SqlCommand cmd, Type type, SqlDbType? sqlDbType)
        {
            SqlParameter param = cmd.CreateParameter();
            // An explicit sqlDbType wins over the CLR type. Otherwise only int, string and
            // DateTime get a type, so a Guid or decimal parameter keeps the provider's default.
            if (sqlDbType != null)
            {
                param.SqlDbType = sqlDbType.Value;
            }
            else if (type == typeof(int))
            {
                param.SqlDbType = SqlDbType.Int;
            }
            else if (type == typeof(string))
            {
                param.SqlDbType = SqlDbType.NVarChar;
            }
            else if (type == typeof(DateTime))
            {
                param.SqlDbType = SqlDbType.DateTime;
            }

            return param;
        }
    }
}

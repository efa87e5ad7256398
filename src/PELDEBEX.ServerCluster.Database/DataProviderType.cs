/*
 * Four data provider kinds, with implicit values zero through three.
 */
namespace PELDEBEX.ServerCluster.Database;

public enum DataProviderType
{
    Sql,
    OleDb,
    SqlCe,
    MySql
}

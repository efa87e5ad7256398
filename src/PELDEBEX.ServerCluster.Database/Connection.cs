/*
 * Holds the provider kind and ADO objects of one database session: Connect.Open fills it, Access
 * runs commands through it and Connect.Close disposes it.
 */
using System.Data;
using System.Data.Common;

namespace PELDEBEX.ServerCluster.Database {

  public class Connection {

    public DataProviderType DataProviderType { get; set; }

    public IDbConnection ADOConnection { get; set; }

    public IDbCommand ADOCommand { get; set; }

    public DbDataAdapter ADOAdapter { get; set; }

    public IDataReader ADOReader { get; set; }

    public IDbTransaction ADOTransaction { get; set; }

    public string ClientId { get; set; }

    public Status Status { get; set; }

    public bool IsSqlServerLocalDB { get; set; }

  }

}

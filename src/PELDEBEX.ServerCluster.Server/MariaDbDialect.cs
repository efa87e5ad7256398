using NHibernate.Dialect;
using NHibernate.SqlCommand;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// NHibernate's MySQL InnoDB dialect for MariaDB, which refuses LIMIT in an IN subquery (NHibernate pages the
    /// roots of a list that holds a collection that way): each limited query is read from a derived table.
    /// </summary>
    public class MariaDbDialect : MySQL5InnoDBDialect
    {
        public override SqlString GetLimitString(SqlString queryString, SqlString offset, SqlString limit)
        {
            return new SqlString("select * from (").Append(base.GetLimitString(queryString, offset, limit)).Append(") nh_page");
        }
    }
}

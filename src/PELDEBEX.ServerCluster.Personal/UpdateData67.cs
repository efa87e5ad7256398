/*
 * Clears the log directory and removes SegmentEntity rows whose Valor matches no Item Id. It then
 * marks Email rows with IsUsing = 1 through an EXISTS subquery built from a string read via
 * DataBroker.LoadListOne.
 */
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData67 : IUpdateData
    {
        public void Run(Access access)
        {
            if(System.IO.Directory.Exists(@"C:\WTM\Log"))
                Utils.Common.Disk.DeleteAllFiles(@"C:\WTM\Log", true);
            string q = "DELETE C FROM SegmentEntity C WHERE NOT EXISTS (SELECT Id FROM Item I WHERE I.Id = C.Valor)";
            access.Query(q);
            string result = DataBroker.LoadListOne<string>(access);
            // Swaps the select list for *, so "SELECT Id FROM T WHERE a = 1" becomes "SELECT *
            // FROM T WHERE a = 1". If no "WHERE" follows "FROM", end is -1 and Substring throws.
            var start = result.IndexOf("FROM") + "FROM".Length;
            var end = result.IndexOf("WHERE", start);
            var modifiedresult = string.Format("SELECT * {0}{1}", result.Substring(start - "FROM".Length, end - start + "FROM".Length),
                result.Substring(end));
            q = "UPDATE A SET IsUsing = 1 FROM Email A WHERE EXISTS (" + modifiedresult + ")";
            Parameters p = new Parameters();
            p.Add("@X", modifiedresult);
            access.ExecuteCommand(q, p);

        }
    }
}

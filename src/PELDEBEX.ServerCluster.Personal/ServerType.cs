namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// The server applications whose settings rows (APPLICATIONSETTINGS.SERVERTYPE) the schema
    /// update rewrites; the names are the values stored in that column.
    /// </summary>
    public enum ServerType
    {
        EmailServer,
        Workflows,
        Email,
        Item,
        Insight,
        Search,
        EBillPayment,
        JDEdwards,
        QuickForms
    }
}

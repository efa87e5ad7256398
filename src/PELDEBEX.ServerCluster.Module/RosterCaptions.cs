namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>Caption keys of the roster previewer's columns, menus and buttons, which it reads from the roster (a key is its own name).</summary>
    public partial class Roster
    {
        public static class Grid
        {
            public const string CompanyName = nameof(CompanyName);
            public const string Country = nameof(Country);
            public const string RspCity = nameof(RspCity);
            public const string ApplColCodes = nameof(ApplColCodes);
            public const string AccMgrCode = nameof(AccMgrCode);
            public const string Address = nameof(Address);
            public const string Telephone = nameof(Telephone);
        }

        public static class Menu
        {
            public const string ContactInfoPrint = nameof(ContactInfoPrint);
            public const string InvoicePrint = nameof(InvoicePrint);
            public const string CompanyInfoPrint = nameof(CompanyInfoPrint);
        }

        public static class BarButton
        {
            public const string Export = nameof(Export);
            public const string FindCompanies = nameof(FindCompanies);
        }
    }
}

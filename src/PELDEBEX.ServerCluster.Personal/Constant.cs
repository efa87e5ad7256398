using System;
using System.IO;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// The server's folders of cached report forms, voucher types, invoice forms and location
    /// files, under the program's folder, that the schema update steps empty.
    /// </summary>
    public static class Constant
    {
        public static string BaseLTRFormReport => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "LTRForm");
        public static string BaseMMTFormReport => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "MMTForm");
        public static string BaseResumeFormReport => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "ResumeForm");
        public static string BaseVoucherTypes => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "VoucherTypes");
        public static string BaseUserFormInvoice => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "UserFormInvoice");
        public static string BaseLocationFiles => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Locations");
    }
}

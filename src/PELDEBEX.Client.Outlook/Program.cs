using System;

namespace PELDEBEX.Client.Outlook
{
    /// <summary>
    /// Entry point of the local Outlook agent: `PELDEBEX.Client.Outlook.exe -p &lt;port&gt; -debug &lt;true|false&gt;`.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            OutlookProgram.Start(args);
        }
    }
}

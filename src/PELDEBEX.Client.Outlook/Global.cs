/*
 * Keeps one Form in a static field so any code can reach it; it is null until assigned.
 */
using System.Windows.Forms;

namespace PELDEBEX.Client.Outlook
{
    public class Global
    {
        private static Form mainForm;

        public static Form MainForm
        {
            get => mainForm;
            set => mainForm = value;
        }
    }
}

using System;
using System.IO;
using System.Xml.Linq;

namespace PELDEBEX.Client.Config
{
    /// <summary>
    /// The desktop client's "don't ask again" choices, kept in ClientPrompt.xml in the client's data folder.
    /// </summary>
    public class ClientPrompt
    {
        private static readonly ClientPrompt instance = new ClientPrompt();

        public static ClientPrompt InstanceOf()
        {
            return instance;
        }

        /// <summary>Whether the Outlook sync deletes without asking which items to keep.</summary>
        public static bool OutlookSyncNoPrompt { get; set; }

        private static string FilePath => Path.Combine(Global.Global.DataPath, "ClientPrompt.xml");

        /// <summary>Reads the choices; without a file every prompt is shown.</summary>
        public void LoadConfig()
        {
            OutlookSyncNoPrompt = File.Exists(FilePath)
                && (bool?)XElement.Load(FilePath).Element(nameof(OutlookSyncNoPrompt)) == true;
        }

        public void SaveConfig()
        {
            new XElement(nameof(ClientPrompt), new XElement(nameof(OutlookSyncNoPrompt), OutlookSyncNoPrompt)).Save(FilePath);
        }
    }
}

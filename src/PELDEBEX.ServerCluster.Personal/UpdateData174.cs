using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData174 : IUpdateData
    {
        public void Run(Database.Access access)
        {
            ChangeDebugValue();
        }

        private void ChangeDebugValue()
        {
            // The config path is relative, so it resolves against the process working directory.
            // The step does nothing when the file is absent.
            if (!File.Exists(@"AstaRossM.exe.config")) return;
            try
            {
                var xDocument = XDocument.Load(@"AstaRossM.exe.config");

                // Finds the value element that sits under the same parent as the key element named
                // ConnectString_LOCALDB, and sets it to the server's setting of that name, which holds it
                // encrypted as Encryption.EncryptRegistry does. When either is missing, the value is
                // left unchanged.
                XElement localDbValue = xDocument.Root?
                    .Descendants("key")
                    .FirstOrDefault(x => x.Value.EqualsInvariant("ConnectString_LOCALDB"))?
                    .Parent?
                    .Descendants("value")
                    .FirstOrDefault();
                var localDb = GlobalConfiguration.Configuration?["ConnectString_LOCALDB"];
                if (localDbValue != null && localDb != null)
                    localDbValue.Value = localDb;

                // Matching uses the exact key text, so this lookup does not also hit
                // ConnectString_LOCALDB; its value comes from the setting ConnectString in the same way.
                XElement connectValue = xDocument.Root?
                    .Descendants("key")
                    .FirstOrDefault(x => x.Value.EqualsInvariant("ConnectString"))?
                    .Parent?
                    .Descendants("value")
                    .FirstOrDefault();
                var connect = GlobalConfiguration.Configuration?["ConnectString"];
                if (connectValue != null && connect != null)
                    connectValue.Value = connect;

                // The file is saved even when neither key was found.
                xDocument.Save(@"AstaRossM.exe.config");

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // The error is logged to the console and then rethrown, so the update step still
                // fails.
                throw;
            }
        }
    }
}

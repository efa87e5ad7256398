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
                // ConnectString_LOCALDB. When the key is missing, the value is left unchanged.
                XElement localDbValue = xDocument.Root?
                    .Descendants("key")
                    .FirstOrDefault(x => x.Value.EqualsInvariant("ConnectString_LOCALDB"))?
                    .Parent?
                    .Descendants("value")
                    .FirstOrDefault();
                if (localDbValue != null)
                    localDbValue.Value = Encryption.EncryptRegistry("Data Source=db-server.example;Initial Catalog=ASTA;Persist Security Info=False;User ID=sa;Password=<password>;Connect Timeout=300;Pooling=false");

                // Matching uses the exact key text, so this lookup does not also hit
                // ConnectString_LOCALDB.
                XElement connectValue = xDocument.Root?
                    .Descendants("key")
                    .FirstOrDefault(x => x.Value.EqualsInvariant("ConnectString"))?
                    .Parent?
                    .Descendants("value")
                    .FirstOrDefault();
                if (connectValue != null)
                    connectValue.Value = Encryption.EncryptRegistry("Data Source=db-server.example;Initial Catalog=astauat;Persist Security Info=False;User ID=sa;Password=<password>;Connect Timeout=300;Pooling=true");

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

/*
 * Tests database update steps: how the factory maps a database version to its step class, how SQL
 * scripts are cut into batches on GO lines, and how step 174 rewrites the client config file from
 * the global configuration. The config test swaps the static GlobalConfiguration and restores it
 * in a finally block, so later tests see the original.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Extensions.Configuration;
using PELDEBEX.ServerCluster.Personal;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Index.Tests
{
    public class UpdateTests
    {
        [Fact]
        public void FactoryFindsEachVersionsStepByNameAndFallsBackToNoStep()
        {
            var factory = new UpdateDataFactory();

            // 208 is the version the steps lead up to.
            Assert.Equal(208, factory.TargetDatabaseVersion);
            // Version 1 maps to a class named with a two-digit number, so the test checks the name
            // instead of a type.
            Assert.Equal("UpdateData01", factory.GetUpdateData(1).GetType().Name);
            Assert.IsType<UpdateData206>(factory.GetUpdateData(206));
            // Version 208 has no own step, so the plain UpdateData base comes back, and its SQL is
            // empty.
            Assert.IsType<UpdateData>(factory.GetUpdateData(208));
            Assert.Empty(factory.GetSql(208));
        }

        [Fact]
        public void ScriptSplitsOnLinesHoldingOnlyGo()
        {
            // "  go  " and "GO" are separator lines despite case and spaces, and the empty batch
            // between them is dropped. "-- GO" sits on a line with other text and "GO;" has a
            // semicolon, so neither splits. That leaves two batches, the second joined with
            // Environment.NewLine.
            var script = "CREATE TABLE A (X INT)\n  go  \n\nGO\nINSERT INTO A VALUES (1) -- GO\nGO;";

            var batches = new SqlParser().GetSql(script);

            Assert.Equal(new[] { "CREATE TABLE A (X INT)", "INSERT INTO A VALUES (1) -- GO" + System.Environment.NewLine + "GO;" }, batches);
        }

        [Fact]
        public void ClientConfigStepWritesTheServersConnectionSettingAndLeavesAnUnsetOneAsItWas()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // Two settings are written: ConnectString_LOCALDB = local and ConnectString = old.
            File.WriteAllText("AstaRossM.exe.config", "<configuration><setting><key>ConnectString_LOCALDB</key><value>local</value></setting>"
                + "<setting><key>ConnectString</key><value>old</value></setting></configuration>");
            // GlobalConfiguration is static and shared, so the old value is kept to put back.
            var configuration = GlobalConfiguration.Configuration;
            GlobalConfiguration.Configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { { "ConnectString", "new" } }).Build();
            try
            {
                new UpdateData174().Run(null);
            }
            finally
            {
                GlobalConfiguration.Configuration = configuration;
            }

            // ConnectString takes "new" from the configuration; ConnectString_LOCALDB has no
            // configured value, so it keeps "local".
            Assert.Equal(new[] { "local", "new" }, XDocument.Load("AstaRossM.exe.config").Descendants("value").Select(v => v.Value));
        }
    }
}

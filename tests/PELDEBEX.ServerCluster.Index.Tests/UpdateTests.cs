using PELDEBEX.ServerCluster.Personal;
using Xunit;

namespace PELDEBEX.ServerCluster.Index.Tests
{
    public class UpdateTests
    {
        [Fact]
        public void FactoryFindsEachVersionsStepByNameAndFallsBackToNoStep()
        {
            var factory = new UpdateDataFactory();

            Assert.Equal(208, factory.TargetDatabaseVersion);
            Assert.Equal("UpdateData01", factory.GetUpdateData(1).GetType().Name);
            Assert.IsType<UpdateData206>(factory.GetUpdateData(206));
            Assert.IsType<UpdateData>(factory.GetUpdateData(208));
            Assert.Empty(factory.GetSql(208));
        }

        [Fact]
        public void ScriptSplitsOnLinesHoldingOnlyGo()
        {
            var script = "CREATE TABLE A (X INT)\n  go  \n\nGO\nINSERT INTO A VALUES (1) -- GO\nGO;";

            var batches = new SqlParser().GetSql(script);

            Assert.Equal(new[] { "CREATE TABLE A (X INT)", "INSERT INTO A VALUES (1) -- GO" + System.Environment.NewLine + "GO;" }, batches);
        }
    }
}

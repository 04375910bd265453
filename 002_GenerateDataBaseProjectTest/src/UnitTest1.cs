/*
 * Maps a new DataSet1 into a database named DataBase, requires the call to return true, then
 * checks the statements logged during the run.
 */
namespace GenerateDataBaseProjectTest
{
    [Microsoft.VisualStudio.TestTools.UnitTesting.TestClass]
    public class UnitTest1
    {
        [Microsoft.VisualStudio.TestTools.UnitTesting.TestMethod]
        public void TestMethod1()
        {
            string log = StandIn.LogOf(() =>
            {
                // The default SqlCredentials are expected to yield the integrated login that the
                // log check below expects first.
                var mapper = new GenerateDataBaseLibrary.DataSetToDataBaseMapper(StandIn.Server, "DataBase", new GenerateDataBaseLibrary.SqlCredentials());
                DataSet1 dataSet = new DataSet1();
                // Runs against the SQL Server stand-in that stubs/run starts, which logs what it receives.
                Microsoft.VisualStudio.TestTools.UnitTesting.Assert.IsTrue(mapper.GenerateFrom(dataSet));
            });
            // The expected order drops FK_CustomerOrder before tables are created and adds it back
            // only after both tables exist, so any reordering fails.
            StandIn.AssertInOrder(log, "LOGIN integrated", "USE [master]", "CREATE DATABASE [DataBase]",
                "BATCH USE [DataBase]", "ALTER TABLE [Order] DROP CONSTRAINT [FK_CustomerOrder]",
                "CREATE TABLE [Customer]", "[Name] nvarchar(4000)", "PRIMARY KEY([CustomerId])",
                "CREATE TABLE [Order]", "[Total] decimal(38, 18)", "PRIMARY KEY([OrderId])",
                "ALTER TABLE [Order] ADD CONSTRAINT", "[FK_CustomerOrder]", "FOREIGN KEY ([CustomerId])", "REFERENCES [Customer] ([CustomerId])");
        }
    }
}

/*
 * Checks that every GenerateFrom call builds its script from scratch, and that SaveTextQuery
 * writes one copy of the statements to a text file named after the database. The file goes to the
 * working directory, and a mapper built without a server can still save it.
 */
namespace GenerateDataBaseProjectTest
{
    using System.IO;
    using System.Text.RegularExpressions;
    using GenerateDataBaseLibrary;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    /// Each build of the script holds one copy of the dataset's statements, sent or saved
    /// </summary>
    [TestClass]
    public class SaveTextQueryTest
    {
        [TestMethod]
        public void EachBuildSendsOrSavesTheScriptOnce()
        {
            // A SqlCredentials with no attribute, so the server is the only thing that differs
            // from the other tests.
            var mapper = new DataSetToDataBaseMapper(StandIn.Server, "Saved", new SqlCredentials());
            string log = StandIn.LogOf(() =>
            {
                Assert.IsTrue(mapper.GenerateFrom(new DataSet1()));
                Assert.IsTrue(mapper.GenerateFrom(new DataSet1()));
            });
            // Two builds must give exactly two CREATE TABLE [Customer] lines; if a build kept the
            // previous script, the second send would repeat it and give three.
            Assert.AreEqual(2, Regex.Matches(log, @"CREATE TABLE \[Customer\]").Count, log);

            // Deleting the file first ensures the assertions read only what SaveTextQuery writes
            // now.
            File.Delete("Saved.txt");
            Assert.IsTrue(mapper.SaveTextQuery(new DataSet1()));
            string script = File.ReadAllText("Saved.txt");
            // Even after two earlier builds, the saved script holds each table and the USE line
            // exactly once.
            Assert.AreEqual(1, Regex.Matches(script, @"CREATE TABLE \[Customer\]").Count, script);
            Assert.AreEqual(1, Regex.Matches(script, @"CREATE TABLE \[Order\]").Count, script);
            Assert.AreEqual(1, Regex.Matches(script, @"USE \[Saved\]").Count, script);
        }

        [TestMethod]
        public void MapperMadeWithoutAServerSavesTheScript()
        {
            File.Delete("Unconnected.txt");
            Assert.IsTrue(new UnconnectedMapper().SaveTextQuery(new DataSet1()));
            StringAssert.Contains(File.ReadAllText("Unconnected.txt"), "CREATE TABLE [Order]");
        }

        /// <summary>
        /// Uses the parameterless base constructor and sets only DataBaseName, which also names the
        /// output file, Unconnected.txt.
        /// </summary>
        private class UnconnectedMapper : DataSetToDataBaseMapper
        {
            public UnconnectedMapper()
            {
                DataBaseName = "Unconnected";
            }
        }
    }
}

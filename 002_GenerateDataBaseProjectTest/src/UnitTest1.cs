namespace GenerateDataBaseProjectTest
{
    [Microsoft.VisualStudio.TestTools.UnitTesting.TestClass]
    public class UnitTest1
    {
        [Microsoft.VisualStudio.TestTools.UnitTesting.TestMethod]
        public void TestMethod1()
        {
            var mapper = new GenerateDataBaseLibrary.DataSetToDataBaseMapper("VALREVAN", "DataBase", new GenerateDataBaseLibrary.SqlCredentials());
            DataSet1 dataSet = new DataSet1();
            // Needs a reachable SQL Server; this test makes a real database, so running it changes
            // the server's state.
            mapper.GenerateFrom(dataSet);
            // There's no assertion, so the test passes whenever GenerateFrom throws nothing.
            System.Diagnostics.Debug.Print("Ok the data base is created");
        }
    }
}

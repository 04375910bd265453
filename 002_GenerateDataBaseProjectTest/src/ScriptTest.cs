/*
 * Extends DataSet1 with an OrderLine table whose types, two-column key and constraint-free
 * relation exercise the script generator. It then checks that the expected fragments appear in
 * order in the logged batch text, after an integrated login.
 */
namespace GenerateDataBaseProjectTest
{
    using System;
    using System.Data;
    using GenerateDataBaseLibrary;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    /// The script follows the dataset's keys, relations and column types
    /// </summary>
    [TestClass]
    public class ScriptTest
    {
        [TestMethod]
        public void KeysRelationsAndTypesFollowTheDataSet()
        {
            var dataSet = new DataSet1();
            DataTable line = dataSet.Tables.Add("OrderLine");
            line.Columns.Add("Note", typeof(string));
            line.Columns.Add("OrderId", typeof(long));
            line.Columns.Add("LineNo", typeof(short));
            line.Columns.Add("CustomerId", typeof(int));
            line.Columns.Add("Photo", typeof(byte[]));
            line.Columns.Add("Unit", typeof(char));
            line.Columns.Add("Duration", typeof(TimeSpan));
            // The key columns are listed in this order, which the script must keep: PRIMARY
            // KEY([OrderId], [LineNo]).
            line.PrimaryKey = new[] { line.Columns["OrderId"], line.Columns["LineNo"] };
            // Its child column has the name of CustomerOrder's, and it adds no constraints to the dataset.
            dataSet.Relations.Add("CustomerLine", dataSet.Tables["Customer"].Columns["CustomerId"], line.Columns["CustomerId"], false);

            // The two-argument constructor takes no credentials, and the server logs this as an
            // integrated login.
            string log = StandIn.LogOf(() => Assert.IsTrue(new DataSetToDataBaseMapper(StandIn.Server, "DataBase").GenerateFrom(dataSet)));
            // byte[] must map to varbinary(max), char to nchar(1) and TimeSpan to time. Foreign
            // keys come after the table definitions as ALTER TABLE statements, and CustomerLine
            // gets one even though it created no constraint in the dataset.
            StandIn.AssertInOrder(log, "LOGIN integrated", "CREATE TABLE [OrderLine]", "[Photo] varbinary(max)", "[Unit] nchar(1)",
                "[Duration] time", "PRIMARY KEY([OrderId], [LineNo])", "[FK_CustomerOrder]", "ALTER TABLE [OrderLine] ADD CONSTRAINT",
                "[FK_CustomerLine]", "FOREIGN KEY ([CustomerId])", "REFERENCES [Customer] ([CustomerId])");
        }
    }
}

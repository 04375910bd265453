/*
 * Builds the dataset that every test maps: a Customer table and an Order table covering int,
 * string, DateTime, bool, long and decimal columns, joined on CustomerId by a relation that
 * ScriptTest expects as FK_CustomerOrder.
 */
namespace GenerateDataBaseProjectTest
{
    using System;
    using System.Data;

    /// <summary>
    /// Two tables joined by a relation: the dataset the tests map
    /// </summary>
    public class DataSet1 : DataSet
    {
        public DataSet1()
        {
            DataTable customer = Tables.Add("Customer");
            customer.Columns.Add("CustomerId", typeof(int));
            customer.Columns.Add("Name", typeof(string));
            customer.Columns.Add("Since", typeof(DateTime));
            customer.Columns.Add("Active", typeof(bool));

            DataTable order = Tables.Add("Order");
            order.Columns.Add("OrderId", typeof(long));
            order.Columns.Add("CustomerId", typeof(int));
            order.Columns.Add("Total", typeof(decimal));

            // This overload of Relations.Add also creates constraints: a unique constraint on
            // Customer.CustomerId and a foreign key constraint on Order.CustomerId.
            Relations.Add("CustomerOrder", customer.Columns["CustomerId"], order.Columns["CustomerId"]);
        }
    }
}

// Maps a small DataSet to a SQL Server database with Windows sign-in.
// Usage: mono GenerateDataBaseExample.exe SERVER DATABASE
namespace GenerateDataBaseExample
{
    using System;
    using System.Data;
    using GenerateDataBaseLibrary;

    /// <summary>
    /// Builds an Author and Book dataset and maps it to the server and database named on the
    /// command line.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var dataset = new DataSet();
            DataTable author = dataset.Tables.Add("Author");
            author.Columns.Add("AuthorId", typeof(int));
            author.Columns.Add("Name", typeof(string));
            DataTable book = dataset.Tables.Add("Book");
            book.Columns.Add("BookId", typeof(int));
            book.Columns.Add("AuthorId", typeof(int));
            book.Columns.Add("Published", typeof(DateTime));
            // This unnamed relation also creates a unique constraint on Author.AuthorId and a
            // foreign key on Book.AuthorId.
            dataset.Relations.Add(author.Columns["AuthorId"], book.Columns["AuthorId"]);

            // Needs at least two arguments: args[0] is the server and args[1] the database. With
            // fewer, indexing args throws.
            var mapper = new DataSetToDataBaseMapper(args[0], args[1], new SqlCredentials());
            // Prints True or False; a refused login gives False rather than an exception.
            Console.WriteLine(mapper.GenerateFrom(dataset));
        }
    }
}

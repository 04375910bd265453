namespace GenerateDataBaseLibrary
{
    using System;
    using System.Data.SqlClient;
    using System.Data;
    using System.Text;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;


    /// <summary>
    /// Defines methods allowing to map an ADO.Net dataset object into a database
    /// </summary>
    public class DataSetToDataBaseMapper : DataSetToDataBaseMapperBase
    {
        
        private string databaseName;
        /// <summary>
        /// The name of the SQL Server connection
        /// </summary>
        public override string DataBaseName 
        {
            get { return databaseName;}
            protected set { databaseName = value; }
        }

        private string serverName;
        /// <summary>
        /// The name of the SQL Server
        /// </summary>
        public override string ServerName 
        {
            get { return  serverName;}
            protected set { serverName = value; }
        }

        /// <summary>
        /// Instanciating a new  DataSetToDataBase Mapper object
        /// </summary>
        public DataSetToDataBaseMapper() {}

        // Each build empties and refills it.
        StringBuilder requestBuilder = new StringBuilder();
        SqlConnection connection;
        SqlCommand command;

        /// <summary>
        /// Initializing an SqlConnection 
        /// </summary>
        /// <param name="servername">The SQL Server name or instance name where to build the data base</param>
        /// <param name="databasename"> The name of the SQL Server Database name</param>
        /// <param name="credentials">Sql credential if any; without them Windows sign-in is used</param>
        public DataSetToDataBaseMapper(string servername, string databasename, SqlCredentials credentials = null)
        {
            this.DataBaseName = databasename;
            this.ServerName = servername;
            Credentials = credentials ?? new SqlCredentials();

            // Because this class is designed to support possible extension outside its base implementation,
            // we need to put in here the credential configuration.
            
            connection = this.GetConnection(Credentials);
            
            // Checks whether a database exists with the same name provided
            String askDataBaseSql = String.Format("USE [master]  IF OBJECT_ID(N'[{0}]',N'U') IS NULL CREATE DATABASE [{1}] ", EscapeLiteral(EscapeName(this.DataBaseName)), EscapeName(this.DataBaseName));
                           
            Debug.Print(askDataBaseSql); 
                        
            //try-finally block is needed under a context where exception are likely to be thrown
            try
            {
                // A SqlException from opening or running the statement is caught below and not
                // raised further, so construction completes without the database existing.
                connection.Open();

                command = new SqlCommand(askDataBaseSql, connection);
                command.ExecuteNonQuery();
            }
            catch (SqlException)
            {
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Save as query script
        /// </summary>
        /// <param name="dataset">the data to convert</param>
        /// <returns>true if the query is successfully saved</returns>
        public override bool  SaveTextQuery(DataSet dataset)
        {
            var query = this.BuildRequestFromDataSet(dataset);
            try
            {
                switch (SaveQueryTo)
                {
                    case SaveQueryTo.SqlFile:
                        using (var dialog = new SaveFileDialog { Filter = "SQL files (*.sql)|*.sql" })
                        {
                            if (dialog.ShowDialog() != DialogResult.OK)
                                return false;
                            File.WriteAllText(dialog.FileName, query);
                        }
                        break;
                    case SaveQueryTo.ClipBoard:
                        Clipboard.SetText(query);
                        break;
                    default:
                        File.WriteAllText(DataBaseName + ".txt", query);
                        break;
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Method in charge of data bridging an ado.net dataSet if to sql server database
        /// </summary>
        /// <param name="dataset"> the data source</param>
        /// <returns>a boolean value depending on whether the task success or failed</returns>
        public override bool GenerateFrom(DataSet dataset)
        {
            bool result = false;
            var query = this.BuildRequestFromDataSet(dataset);
            // A new connection is taken each call; with the credentials already retrieved no prompt or file
            // read happens again.
            connection =  GetConnection(Credentials);
            

            Debug.Print(query + "\n\n\n\n");
            // Only SqlException is caught and reported as false; other exceptions leave the method
            // after the connection is closed.
            try
            {
                // The whole script, including DROP, CREATE and ALTER statements, runs as a single
                // batch.
                SqlCommand  command = new SqlCommand(query, connection);
                connection.Open();
                command.ExecuteNonQuery();
                Debug.Print("Data structure has been successfully mapped");
                result = true;
            }
            catch(SqlException e)
            {
                Console.WriteLine(e.Message);
                result = false;
            }
            finally
            {
                connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Builds the DDL Sql request from a dataSet instance
        /// </summary>
        /// <param name="dataset">The dataset to map</param>
        /// <returns>Sql request as string </returns>
        protected string BuildRequestFromDataSet(DataSet dataset)
        {
            // Each build starts afresh: the script holds the USE line and this dataset's statements once.
            requestBuilder.Clear();

            // Creates data base tables
            CreateTables(dataset);

            // Creates Sql constraint links
            CreateRelations(dataset);

            Debug.Print(requestBuilder.ToString());
            return requestBuilder.ToString();
        }

        /// <summary>
        /// Create SQL Server tables from a dataset instance
        /// </summary>
        /// <param name="dataset">The data source</param>
        private void CreateTables(DataSet dataset)
        {

           requestBuilder.AppendLine(string.Format("USE [{0}]\n", EscapeName(DataBaseName)));

           // Drops the foreign keys that this script adds, so that the tables they reference can be
           // dropped when the script runs again.
           foreach (DataRelation re in dataset.Relations)
                requestBuilder.AppendLine(string.Format("IF OBJECT_ID (N'[FK_{0}]', N'F') IS NOT NULL\nALTER TABLE [{1}] DROP CONSTRAINT [FK_{2}]\n", EscapeLiteral(EscapeName(re.RelationName)), EscapeName(re.ChildTable.TableName), EscapeName(re.RelationName)));
                       
           foreach (DataTable dataTable in dataset.Tables)
                {
                   // Drops any table of the same name first, so its existing rows are lost when
                   // the script runs.
                   requestBuilder.Append(string.Format("IF OBJECT_ID (N'[{0}]', N'U') IS NOT NULL\nDROP TABLE [{1}]\n" +
                                                    "--Create the table [{1}]\nCREATE TABLE [{1}]\n(\n", EscapeLiteral(EscapeName(dataTable.TableName)), EscapeName(dataTable.TableName)));

                        int i = 0;
                        foreach(DataColumn dataColumn in dataTable.Columns)
                        {
                            if (i < dataTable.Columns.Count) 
                                requestBuilder.AppendLine(string.Format("\t[{0}] {1} ,\n", EscapeName(dataColumn.ColumnName), DataTypeMappertHelper(dataColumn.DataType.Name)));
                            else
                                requestBuilder.AppendLine(string.Format("\t[{0}] {1} \n", EscapeName(dataColumn.ColumnName), DataTypeMappertHelper(dataColumn.DataType.Name)));
                            
                        }
                    // The primary key is DataTable.PrimaryKey or, when it has none, the first column;
                    // a table with no columns throws here.
                    requestBuilder.AppendLine(string.Format("\tPRIMARY KEY({0}) ", ColumnList(dataTable.PrimaryKey.Length > 0 ? dataTable.PrimaryKey : new[] { dataTable.Columns[0] })));
                    requestBuilder.AppendLine(")\n");   
                }
        }

        /// <summary>
        /// Create sql constraint based on available data in the given dataset
        /// </summary>
        /// <param name="dataset">The data source</param>
        private void CreateRelations(DataSet dataset)
        {
            foreach (DataRelation re in dataset.Relations)
            {
                 requestBuilder.AppendLine(string.Format("ALTER TABLE [{0}] ADD CONSTRAINT ", EscapeName(re.ChildTable.TableName)));
                 // The constraint is named after the relation, whose name is unique in the dataset.
                 requestBuilder.AppendLine(string.Format(" [FK_{0}] ", EscapeName(re.RelationName)));
                 requestBuilder.AppendLine(string.Format(" FOREIGN KEY ({0}) ", ColumnList(re.ChildColumns)));
                 requestBuilder.AppendLine(string.Format(" REFERENCES [{0}] ({1}) ", EscapeName(re.ParentTable.TableName), ColumnList(re.ParentColumns)));

            }
        }

        /// <summary>
        /// Mapping theclr data type with SQL data types
        /// </summary>
        /// <param name="clrdatatype">The clr data type</param>
        /// <returns>The matching sql data type, or an empty string when unknown</returns>
        protected string DataTypeMappertHelper(string clrdatatype)
        {
            string sqldatatype = string.Empty;
            switch (clrdatatype)
            {
                case "Binary": sqldatatype = "binary";
                    break;
                case "Boolean": sqldatatype = "bit";
                    break;
                case "Byte": sqldatatype = "tinyint";
                    break;
                case "Byte[]": sqldatatype = "varbinary(max)";
                    break;
                case "Char": sqldatatype = "nchar(1)";
                    break;
                case "DateTime": sqldatatype = "datetime";
                    break;
                case "DateTimeOffset": sqldatatype = "datetimeoffset";
                    break;
                case "Decimal": sqldatatype = "decimal(38, 18)";
                    break;
                case "Double": sqldatatype = "float";
                    break;
                case "Object": sqldatatype = "varbinary";
                    break;
                case "Guid": sqldatatype = "uniqueidentifier";
                    break;
                case "Int16": sqldatatype = "smallint";
                    break;
                case "Int32": sqldatatype = "int";
                    break;
                case "Int64": sqldatatype = "bigint";
                    break;
                case "Money": sqldatatype = "money";
                    break;
                case "SByte": sqldatatype = "smallint";
                    break;
                case "Single": sqldatatype = "real";
                    break;
                case "String": sqldatatype = "nvarchar(4000)";
                    break;
                case "TimeSpan": sqldatatype = "time";
                    break;
                case "UInt16": sqldatatype = "int";
                    break;
                case "UInt32": sqldatatype = "bigint";
                    break;
                case "UInt64": sqldatatype = "decimal(20, 0)";
                    break;
                case "Xml": sqldatatype = "xml";
                    break;
                default: return sqldatatype;
            }
            return sqldatatype;
        }

        /// <summary>
        /// Escapes a name placed between square brackets
        /// </summary>
        /// <param name="name">The sql object name</param>
        /// <returns>The escaped name</returns>
        private static string EscapeName(string name)
        {
            // Doubles closing brackets so a name stays inside [ ]; e.g. "a]b" becomes "a]]b".
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Lists columns as escaped names between square brackets, separated by commas
        /// </summary>
        /// <param name="columns">The columns of a key</param>
        /// <returns>The column list</returns>
        private static string ColumnList(DataColumn[] columns)
        {
            return string.Join(", ", Array.ConvertAll(columns, column => "[" + EscapeName(column.ColumnName) + "]"));
        }

        /// <summary>
        /// Escapes a value placed inside a quoted sql literal
        /// </summary>
        /// <param name="value">The literal content</param>
        /// <returns>The escaped value</returns>
        private static string EscapeLiteral(string value)
        {
            // Doubles single quotes so a value stays inside ' '; e.g. "o'k" becomes "o''k".
            return value == null ? null : value.Replace("'", "''");
        }
    }
}

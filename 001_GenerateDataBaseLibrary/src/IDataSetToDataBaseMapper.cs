namespace GenerateDataBaseLibrary
{
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Depicts the bridge's structure contract
    /// </summary>
    internal interface IDataSetToDataBaseMapper
    {
        /// <summary>
        /// Credential needed for a Sql connection
        /// </summary>
        SqlCredentials Credentials { get; set; }

        /// <summary>
        /// The name of the SQL Server database
        /// </summary>
        string DataBaseName { get; }

        /// <summary>
        /// Contract specification of method GenerateFrom
        /// </summary>
        /// <param name="dataset">the data source</param>
        /// <returns>true if the data structure is mapped and false if error occurs</returns>
        bool GenerateFrom(DataSet dataset);

        /// <summary>
        /// Specifies the location where to save a sql query
        /// </summary>
        /// <param name="dataset">the dataset to transform into sql query</param>
        /// <returns>true if the sql query is saved and false if error occurs</returns>
        bool SaveTextQuery(DataSet dataset);

        /// <summary>
        /// The name of the SQL Server
        /// </summary>
        string ServerName { get; }
    }
}

/*
 * Lists SQL Server data type names as enum members numbered from zero in declaration order, from
 * SqlBinary at 0 to SqlXml at 14.
 */
namespace GenerateDataBaseLibrary
{
    /// <summary>
    /// Sql server data types 
    /// </summary>
    public enum SqlTypesEnumerator
    {
            SqlBinary,

            SqlBoolean,

            SqlByte, 

            SqlDateTime, 

            SqlDecimal,

            SqlDouble, 

            SqlFileStream, 

            SqlGuid, 

            SqlInt16, 

            SqlInt32, 

            SqlInt64, 
             
            SqlMoney, 

            SqlSingle, 

            SqlString, 

            SqlXml
    }
}

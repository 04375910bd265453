namespace GenerateDataBaseLibrary
{
    /// <summary>
    /// Sql Authentification mode
    /// </summary>
    public enum AuthenticationMode
    {
        /// <summary>
        /// Windows authentican mode
        /// </summary>
        Windows, 
        /// <summary>
        /// SqlServer mode authentification
        /// </summary>
        SqlServer 
    }
}

namespace GenerateDataBaseLibrary
{
    /// <summary>
    /// Enumerator describing Sql credential modes
    /// </summary>
    public enum CredentialMode
    {
        /// <summary>
        /// Imlicit sql server credential is used
        /// </summary>
        Windows,

        /// <summary>
        /// Explicit sql server credential is provided: username and password
        /// </summary>
        SqlSever
    }
}

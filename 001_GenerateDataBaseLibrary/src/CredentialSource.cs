namespace GenerateDataBaseLibrary
{
    /// <summary>
    /// Sql credential source
    /// </summary>
    public enum CredentialSource
    {
        /// <summary>
        /// Sql server credentials will be prompt from a utility window form
        /// </summary>
        WindowPrompt,
        /// <summary>
        /// Sql server credential's from a config file loaded
        /// </summary>
        ConfigFile,

        /// <summary>
        /// Sql server credential's will be retrieved from a store file
        /// </summary>
        StorageFile
    }
}

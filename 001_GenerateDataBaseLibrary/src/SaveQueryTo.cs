namespace GenerateDataBaseLibrary
{
    /// <summary>
    /// The different location where to save a sql qurey
    /// </summary>
    public enum SaveQueryTo
    {
        /// <summary>
        /// Implicit location
        /// </summary>
        TextFile,
        /// <summary>
        /// Explicit location
        /// </summary>
        SqlFile,
        /// <summary>
        /// Clipboard
        /// </summary>
        ClipBoard
    }
}

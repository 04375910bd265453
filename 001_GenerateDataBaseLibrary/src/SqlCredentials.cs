namespace GenerateDataBaseLibrary
{
    /// <summary>
    /// Contains UserName and pwd informations for Sql's connection
    /// </summary>
    [SqlCredentialAttribute]
    public class SqlCredentials
    {
        /// <summary>
        /// User name elements
        /// </summary>
        private string username;
        /// <summary>
        /// Password elements
        /// </summary>
        private string password;

        /// <summary>
        /// Sql credential's userName
        /// </summary>
        public string UserName
        {
            get { return this.username; }
            set { this.username = value; }
        }

        /// <summary>
        /// Sql credential's password
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }
    }
}

namespace GenerateDataBaseLibrary
{
    using System.Configuration;

    /// <summary>
    /// Element allowing to store sql credential's informations
    /// </summary>
    public class SqlCredentialElement : ConfigurationElement
    {
        /// <summary>
        /// User name elements
        /// </summary>
        [ConfigurationProperty("username", DefaultValue="sa", IsRequired=true)]
        public string UserName
        {
            get { return (string) this["username"]; }

            set { this["username"] = value; }
        }

        /// <summary>
        /// Password Element
        /// </summary>
        [ConfigurationProperty("password", DefaultValue="")]
        public string Password
        {
            get { return (string) this["password"]; }

            set { this["password"] = value; }
        }

        /// <summary>
        /// File strorag location
        /// </summary>
        [ConfigurationProperty("filestorage", DefaultValue = "")]
        public string FileStorageLocation
        {
            get
            {
                return (string)this["filestorage"];
            }

            set { this["filestorage"] = value; }
        }
    }
}

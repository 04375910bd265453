namespace GenerateDataBaseLibrary
{
    using System.Configuration;

    /// <summary>
    /// Credential's container section
    /// </summary>
    public class SqlCredentialSection : ConfigurationSection
    {
        /// <summary>
        /// The sqlCredential element that contains the sql users credential
        /// </summary>
        [ConfigurationProperty("sqlcredential", IsRequired=true)]
        public SqlCredentialElement SqlCredential
        {
            // The element is required, so reading a file section without it raises a configuration
            // error instead of returning defaults.
            get { return (SqlCredentialElement) this["sqlcredential"]; }
            
            set { this["sqlcredential"] = value; }
        }

        
    }
}

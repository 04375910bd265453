namespace GenerateDataBaseLibrary
{
    using System.Configuration;

    /// <summary>
    /// A credential storage section
    /// </summary>
    public class ParametersStorageSection :ConfigurationSection
    {
         /// <summary>
         /// Stored under the key "cfgfilestorage"; the XML attribute must use this spelling.
         /// </summary>
         [ConfigurationProperty("cfgfilestorage")]
        public string CfgFileStorage
        {
            get { return (string) this["cfgfilestorage"]; }
            set
            { 
                this["cfgfilestorage"] = value; }
        }

        /// <summary>
        /// The physical location of a text file containing sql credentials
        /// </summary>
        [ConfigurationProperty("filestorage")]
        public string FileStorage
        {
            get { return (string) this["filestorage"]; }
            set
            { this["filestorage"] = value; }
        }

        /// <summary>
        /// The separator used in the text file store
        /// </summary>
        [ConfigurationProperty("separator")]
        public char Separator
        {
            // The unboxing cast to char depends on the stored value being a char, as the property
            // type declares.
            get { return (char) this["separator"]; }
            set
            { this["separator"] = value; }
        }
    }
}

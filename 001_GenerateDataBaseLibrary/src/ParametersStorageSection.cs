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
            get 
            { var parameters  = (string) this["cfgfilestorage"];
                return parameters; }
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
            get { var parameters  = (string) this["filestorage"];
                return parameters; }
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
            get { var parameters  = (char) this["separator"]; 
                return parameters; }
            set
            { this["separator"] = value; }
        }
    }
}

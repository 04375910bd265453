namespace GenerateDataBaseLibrary
{
    using System;

    /// <summary>
    /// Defines Sql Credential attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited =true,AllowMultiple =false)]
    public sealed class SqlCredentialAttribute : Attribute
    {
        private CredentialMode credentialMode;
        private CredentialSource credentialSource;
        private char[] separator;
        private string fileStorage;
        private string configurationFilePath;

        /// <summary>
        /// The sql credential authentication mode
        /// </summary>
        public CredentialMode CredentialMode
        {
            get { return credentialMode; }
            set { credentialMode = value; }
        }

        /// <summary>
        /// Sql credential source: 
        /// </summary>
        public CredentialSource CredentialSource
        {
            get { return credentialSource; }
            set { credentialSource = value; }
        }

        /// <summary>
        /// The character wich separate crediential in the store
        /// </summary>
        public char[] Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        /// <summary>
        /// The phisycal location  of the file storing sql credentials
        /// </summary>
        public string FileStorage
        {
            get { return fileStorage;}
            set { fileStorage = value;}
        }

        /// <summary>
        /// The path of the configuration file
        /// </summary>
        public string ConfigurationFilePath
        {
            get { return configurationFilePath; }
            set { configurationFilePath = value; }
        }

        /// <summary>
        /// Initializing a new instance of [SqlCredentialAttribute] with default argument values
        /// <remarks>Values default values are CredentialMode= Windows; CredentialSource=WindowPrompt</remarks>
        /// </summary>
        public SqlCredentialAttribute()
        {
           // Only the mode is set; CredentialSource keeps the enum's first value, WindowPrompt.
           this.CredentialMode = CredentialMode.Windows;
        }

        /// <summary>
        /// Initializing a new instance of a Sql credential attribute
        /// </summary>
        /// <param name="credentialMode">Sql credential authentication mode</param>
        /// <param name="credentialSource">Where the credentials values vill be retrieved: from a utility window promt, a config
        /// file sections</param>
        public SqlCredentialAttribute(CredentialMode credentialMode, CredentialSource credentialSource)
        {
            this.CredentialMode = credentialMode;
            this.CredentialSource = credentialSource;
        }

         /// <summary>
         /// Trows exception as required when  necessaries parameters are not before using a credential source
         /// </summary>
         internal  void ThrowException()
        {
            try 
            {
                switch (this.CredentialSource)
                {
                    case CredentialSource.WindowPrompt: break;
                    
                    case CredentialSource.ConfigFile:
                      // Compares with string.Empty only, so a null path does not throw here.
                      if (ConfigurationFilePath == string.Empty)
                            throw new SqlCredentialException
                            ("Configuation file path should be set");
                        break;

                    
                    case CredentialSource.StorageFile:
                       // As above, only string.Empty is caught; a null path passes.
                       if (FileStorage == string.Empty)
                       {
                             throw new SqlCredentialException
                             ("File storage path should set");
                       }
                       // Both a null array and an empty array are refused.
                       if (Separator == null || Separator.Length == 0)
                       {
                            throw new SqlCredentialException
                             ("A separator character is needed");
                       }
                        break;
                }
            }
            catch
            { throw; }
        }
    }

    /// <summary>
    /// Sql credential ApplicationException class
    /// </summary>
    class SqlCredentialException : ApplicationException
    {
         /// <summary>
         ///  Constructor
         /// </summary>
         public SqlCredentialException(string message):base(message)
        {}
    }

}

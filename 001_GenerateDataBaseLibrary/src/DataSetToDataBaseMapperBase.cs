namespace GenerateDataBaseLibrary
{
    using System;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.IO;
    using System.Configuration;

    /// <summary>
    /// Represents the base class for all multi-purpose mapper
    /// </summary>
    public abstract class DataSetToDataBaseMapperBase : IDataSetToDataBaseMapper
    {
        PromptForm promptForm;
        FileStorageForm storageForm;
        TextBox userBox;
        TextBox passwordBox;
        bool credentialsRetrieved = false;

        /// <summary>
        /// The name of the SQL Server connection
        /// </summary>
        public abstract string DataBaseName
        {
            get;
            protected set;
        }

        /// <summary>
        /// Method in charge of data bridging an ado.net dataSet if to sql server database
        /// </summary>
        /// <param name="dataset"> the data source</param>
        /// <returns>a boolean value depending on whether the task success or failed</returns>
        public abstract bool GenerateFrom(System.Data.DataSet dataset);

        /// <summary>
        /// Methods in charge of building a data source architecture when connection is not possible
        /// </summary>
        /// <param name="dataset"> the datasource</param>
        /// <returns> a boolean value depending on whether the task success or failed</returns>
        public abstract bool SaveTextQuery(System.Data.DataSet dataset);

        /// <summary>
        /// The name of the SQL Server
        /// </summary>
        public abstract string ServerName
        {
            get;
            protected set;
        }

        private SqlCredentials credentials;

        /// <summary>
        /// Sql credentials needed for connection
        /// </summary>
        public SqlCredentials Credentials
        {
            get { return this.credentials; }
            set { this.credentials = value; }
        }

        private SaveQueryTo saveQueryTo;

        /// <summary>
        /// Where SaveTextQuery saves the script; TextFile by default
        /// </summary>
        public SaveQueryTo SaveQueryTo
        {
            get { return this.saveQueryTo; }
            set { this.saveQueryTo = value; }
        }

        /// <summary>
        /// Retrieves the user name and password sql credentials from a store
        /// </summary>
        /// <param name="filepath">The physical location of the file</param>
        /// <param name="separator">The separator used in the store file</param>
        protected virtual void RetrieveCredentialsFromFile(string filepath, char[] separator)
        {
            // FileMode.Open throws when the file does not exist; no exception is caught here, so
            // it reaches the caller.
            using(var fs = new FileStream(filepath , FileMode.Open))
            {
                using (var sr = new StreamReader(fs))
                {
                    // Trimmed, so the line end that an editor saves after the password is not part of it.
                    string buffer = sr.ReadToEnd().Trim();
                    sr.Close();

                    //The array of element representing the sql connection credentials
                    string[] credarray = buffer.Split(separator);
                    // With fewer than two parts the current credentials are left unchanged.
                    if (credarray != null && credarray.Length >= 2)
                    {
                        // Writes through the Credentials property, not a parameter, so the
                        // instance held by this mapper is the one filled.
                        Credentials.UserName = credarray[0];
                        Credentials.Password = credarray[1];
                    }
                }
            }
           
        }

        /// <summary>
        /// Get SQL database connection
        /// </summary>
        /// <param name="credentials">the sql credentials used for the connection</param>
        protected SqlConnection GetConnection(SqlCredentials credentials)
        {

            // The attribute is read from the runtime type of the credentials, so a subclass
            // carrying its own SqlCredentialAttribute chooses the mode and source.
            object[] customAttributes = credentials.GetType().GetCustomAttributes(true);
            if (customAttributes[0] is SqlCredentialAttribute)
            {
                SqlCredentialAttribute sqAttr = customAttributes[0] as SqlCredentialAttribute;

                // Every branch connects to master, because the target database may not exist yet
                // when the connection is first opened.
                switch (sqAttr.CredentialMode)
                {
                    case CredentialMode.Windows:
                        return new SqlConnection(string.Format("Data Source={0};Initial Catalog=master;Integrated Security=true;", this.ServerName));

                    case CredentialMode.SqlSever:
                        switch (sqAttr.CredentialSource)
                        {
                            case CredentialSource.WindowPrompt:
                                // credentialsRetrieved is set after the first SQL Server login lookup, so
                                // later calls on this instance reuse the stored credentials
                                // without a new prompt or file read.
                                if (!credentialsRetrieved)
                                {
                                    promptForm = new PromptForm();
                                    // The button is looked up by control name, so renaming it in
                                    // PromptForm breaks this lookup.
                                    Button credentialsButton = (promptForm.Controls["btnCredentials"]) as Button;
                                    credentialsButton.Click += new EventHandler(credentialsButton_Click);

                                    //Show modal dialog
                                    promptForm.ShowDialog();
                                }
                                credentialsRetrieved = true;
                                return new SqlConnection(SqlLoginConnectionString(credentials));

                            case CredentialSource.ConfigFile:
                                if (!credentialsRetrieved)
                                {
                                    // A path equal to string.Empty stops here; a null path passes
                                    // this check.
                                    if (sqAttr.ConfigurationFilePath == string.Empty)
                                    {
                                        try
                                        {
                                            sqAttr.ThrowException();
                                        }
                                        catch (SqlCredentialException) {
                                            throw; }
                                    }

                                    //Retrieving the configuration section credentials
                                    var credentialSection = LoadConfiguration<SqlCredentialSection>("credentialsection");
                                    if (credentialSection != null)
                                    {
                                        credentials.UserName = credentialSection.SqlCredential.UserName;
                                        credentials.Password = credentialSection.SqlCredential.Password;
                                    }

                                    // Runs after the section above and, when a "sqlcredential"
                                    // section exists, overwrites the values just read.
                                    SetCredentialsFromConfigFile(credentials);
                                }
                                credentialsRetrieved = true;
                                return new SqlConnection(SqlLoginConnectionString(credentials));

                            case CredentialSource.StorageFile:
                                if (!credentialsRetrieved)
                                {
                                    storageForm = new FileStorageForm();
                                    // Found by control name on FileStorageForm; the handler fills
                                    // the path box and closes the dialog.
                                    Button browseButton = (storageForm.Controls["btnBrowse"]) as Button;
                                    browseButton.Click += new System.EventHandler(browseButton_Click);

                                    //Show modal dialog
                                    storageForm.ShowDialog();

                                    //Storing value from user input
                                    sqAttr.FileStorage= storageForm.FileStorage;

                                    //Initializing the separator
                                    sqAttr.Separator = new char[]{';', ' ', ',', ':', '.', '|', '/', '\\', '-'};

                                    // These checks match the StorageFile rules in ThrowException,
                                    // which raises the SqlCredentialException for that source.
                                    if (sqAttr.FileStorage == string.Empty ||
                                        sqAttr.Separator == null ||
                                        sqAttr.Separator.Length == 0)
                                    {
                                        try
                                        {
                                            sqAttr.ThrowException();
                                        }
                                        catch (SqlCredentialException ex)
                                        {
                                            System.Diagnostics.Debug.Print(ex.Message);

                                            //Rethrowing exception
                                            throw; 
                                        }
                                    }
                                    RetrieveCredentialsFromFile(sqAttr.FileStorage, sqAttr.Separator);
                                }
                                credentialsRetrieved = true;
                                return new SqlConnection(SqlLoginConnectionString(credentials));
                            default:
                                // For an unlisted source these values are set and the method then
                                // returns null.
                                credentials.UserName = "sa";
                                credentials.Password = string.Empty;
                                break;
                        }
                        break;
                    default:
                        // Integrated Security=true is set here, so a user name and password also
                        // present in this string are not used by SqlClient.
                        return new SqlConnection(string.Format("Data Source={0};Initial Catalog=master;Integrated Security=true;User ID='{1}';Password='{2}'", ServerName, credentials.UserName, credentials.Password));
                }
            }
                // Reached when the first custom attribute on the credentials type is not a
                // SqlCredentialAttribute, and after the default case above.
                return null;
        }

        /// <summary>
        /// Builds the connection string of a SQL Server login; the builder quotes the user name
        /// and password, so what they hold stays their value
        /// </summary>
        /// <param name="credentials">the sql credentials used for the connection</param>
        private string SqlLoginConnectionString(SqlCredentials credentials)
        {
            return new SqlConnectionStringBuilder { DataSource = ServerName, InitialCatalog = "master", IntegratedSecurity = false,
                UserID = credentials.UserName ?? string.Empty, Password = credentials.Password ?? string.Empty }.ConnectionString;
        }

        /// <summary>
        /// Sets SQL Server credentials from the configuration file
        /// </summary>
        /// <param name="credentials"> sql user and</param>
        private Configuration SetCredentialsFromConfigFile(SqlCredentials credentials)
        {
            // Opens the configuration of the running executable, not the path held by the
            // attribute.
            var configObject = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            var credentialSectionFromConfigFile  = configObject.GetSection("sqlcredential") as SqlCredentialSection;

            if (credentialSectionFromConfigFile  != null)
            {
                // The user name goes to the Credentials property and the password to the
                // parameter; both name the same object when they were passed in from this
                // instance.
                Credentials.UserName = credentialSectionFromConfigFile.SqlCredential.UserName;
                credentials.Password = credentialSectionFromConfigFile.SqlCredential.Password;
            }
            return configObject;
        }

        /// <summary>
        /// Loads the sql server credentials from the configurtion file
        /// </summary>
        /// <typeparam name="T">The classtype</typeparam>
        /// <param name="configurationName"> the name of the section inside the configuration file.</param>
        /// <returns>the configuration section</returns>
        static private T LoadConfiguration<T>(string configurationName) where T : ConfigurationSection
        {
            var configObject = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // A section that exists but has a different type throws InvalidCastException; a
            // missing section yields null.
            return (T)configObject.GetSection(configurationName);
        }

        /// <summary>
        /// Event listener bound to the credentials button 
        /// </summary>
        /// <param name="sender">an instance of [form] calss to retrieve inputs</param>
        /// <param name="args">EventArgs content</param>
        private void credentialsButton_Click(object sender, EventArgs args)
        {
            userBox = (promptForm.Controls["txtUser"]) as TextBox;
            passwordBox = (promptForm.Controls["txtPassword"]) as TextBox;
            // The closing handler is attached just before Close, so it runs once, when the button
            // closes the form.
            promptForm.FormClosing += new FormClosingEventHandler(form_Closing);
            promptForm.Close();
            promptForm.Dispose();
        }

        /// <summary>
        /// Event listener bound to form's close event
        /// </summary>
        /// <param name="sender">objec triggering the event</param>
        /// <param name="args">event arguments</param>
        private void form_Closing(object sender, FormClosingEventArgs args)
        {
            // Copies the text boxes into the credentials; sender is checked because the handler is
            // declared for any form.
            if (sender is PromptForm)
            {
                if (credentials.UserName == string.Empty)
                    args.Cancel = true;

                // Sets the sql paramr
                credentials.UserName = userBox.Text;
                credentials.Password = passwordBox.Text;
            }
        }

        /// <summary>
        /// Event listerner binded to the window dialog trigerred by open file button
        /// </summary>
        /// <param name="sender">object triggering the event</param>
        /// <param name="args">event arguments</param>
        private void browseButton_Click(object sender, EventArgs args)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // Sets the initial file name field of the dialog to *.txt.
            ofd.FileName = "*.txt";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                TextBox textBox = (storageForm.Controls["txtFileStorage"]) as TextBox;
                textBox.Text = ofd.FileName;
                storageForm.FileStorage = textBox.Text;
            }
            // Closes the storage form even when the dialog is cancelled, so the path box keeps its
            // earlier value.
            storageForm.Close();
        }
    }
}

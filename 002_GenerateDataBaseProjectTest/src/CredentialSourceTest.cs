/*
 * Checks that each sign-in source named by a SqlCredential attribute on an empty SqlCredentials
 * subclass reaches the server as the expected SQL login. Each test first arranges its source (a
 * config section, text typed into PromptForm, or a file path entered in FileStorageForm), then
 * builds a DataSetToDataBaseMapper against StandIn.Server and reads the LOGIN line from the log
 * that StandIn.LogOf returns. A form is shown while the mapper is being constructed, as the
 * empty-path test proves by getting its exception from the constructor. So a WhenOpened handler
 * must be registered before the mapper is created.
 */
namespace GenerateDataBaseProjectTest
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using GenerateDataBaseLibrary;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    /// Takes the account from the running test configuration; the first test expects it to be
    /// appuser.
    /// </summary>
    [SqlCredential(CredentialMode.SqlSever, CredentialSource.ConfigFile)]
    public class ConfigFileCredentials : SqlCredentials { }

    /// <summary>
    /// An empty ConfigurationFilePath makes the mapper's constructor throw, as the last test
    /// checks.
    /// </summary>
    [SqlCredential(CredentialMode.SqlSever, CredentialSource.ConfigFile, ConfigurationFilePath = "")]
    public class EmptyConfigFileCredentials : SqlCredentials { }

    /// <summary>
    /// The user and password come from whatever PromptForm holds when its OK button is clicked.
    /// </summary>
    [SqlCredential(CredentialMode.SqlSever, CredentialSource.WindowPrompt)]
    public class PromptCredentials : SqlCredentials { }

    /// <summary>
    /// The account comes from the file whose path is entered in FileStorageForm.
    /// </summary>
    [SqlCredential(CredentialMode.SqlSever, CredentialSource.StorageFile)]
    public class StorageFileCredentials : SqlCredentials { }

    /// <summary>
    /// Each SQL Server sign-in source, as a caller picks it with a SqlCredentialAttribute
    /// </summary>
    [TestClass]
    public class CredentialSourceTest
    {
        /// <summary>
        /// Runs the same mapping twice: once under the current configuration, and once in a second
        /// AppDomain whose configuration holds only the sqlcredential section.
        /// </summary>
        [TestMethod]
        public void ConfigFileSignsInWithTheConfiguredAccount()
        {
            string log = StandIn.LogOf(MapWithConfigFileCredentials);
            StringAssert.StartsWith(log, "LOGIN user appuser");

            // Without a credentialsection the sqlcredential section gives the account.
            string config = Path.GetTempFileName();
            // Replace renames every occurrence in the copied file, so no credentialsection name is
            // left for the mapper to find.
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace("credentialsection", "sqlcredential"));
            // A new domain is needed because a domain's configuration file is fixed when it is set
            // up. It shares the base directory so that the test and library assemblies still load
            // there.
            AppDomain domain = AppDomain.CreateDomain("sqlcredential", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            // DoCallBack runs the static MapWithConfigFileCredentials inside the new domain; a
            // delegate capturing locals could not cross the domain boundary.
            log = StandIn.LogOf(() => domain.DoCallBack(MapWithConfigFileCredentials));
            AppDomain.Unload(domain);
            File.Delete(config);
            StringAssert.StartsWith(log, "LOGIN user appuser");
        }

        [TestMethod]
        public void WindowPromptSignsInWithWhatWasTyped()
        {
            // The handler set up by Prompted types the pair and clicks OK, and GenerateFrom
            // returning true shows the login was accepted.
            string log = StandIn.LogOf(() => Assert.IsTrue(Prompted("appuser", "secret").GenerateFrom(new DataSet1())));
            StringAssert.StartsWith(log, "LOGIN user appuser");
            // A quote in the user name and a semicolon in the password must still sign in, and the
            // log shows the name exactly as typed.
            log = StandIn.LogOf(() => Assert.IsTrue(Prompted("o'neil", "se;cret").GenerateFrom(new DataSet1())));
            StringAssert.StartsWith(log, "LOGIN user o'neil");
        }

        [TestMethod]
        public void WrongPasswordGivesFalse()
        {
            // A rejected login makes GenerateFrom return false rather than throw, and the server
            // logs the failure.
            string log = StandIn.LogOf(() => Assert.IsFalse(Prompted("appuser", "wrong").GenerateFrom(new DataSet1())));
            StringAssert.Contains(log, "LOGIN FAILED user appuser");
        }

        [TestMethod]
        public void StorageFileSignsInWithTheStoredAccount()
        {
            string path = Path.GetTempFileName();
            // The storage file holds the user and password on one line, separated by a semicolon.
            File.WriteAllText(path, "appuser;secret\n");
            // The handler enters the path and closes the form without clicking OK, and the stored
            // account is still used.
            StandIn.WhenOpened<FileStorageForm>(form =>
            {
                form.Controls["txtFileStorage"].Text = path;
                form.Close();
            });
            string log = StandIn.LogOf(() =>
                Assert.IsTrue(new DataSetToDataBaseMapper(StandIn.Server, "Stored", new StorageFileCredentials()).GenerateFrom(new DataSet1())));
            StringAssert.StartsWith(log, "LOGIN user appuser");
            File.Delete(path);
        }

        [TestMethod]
        public void EmptyPathsRaiseSqlCredentialException()
        {
            // The messages are compared exactly, so any change to their wording breaks this test.
            var exception = Assert.ThrowsException<SqlCredentialException>(() =>
                new DataSetToDataBaseMapper(StandIn.Server, "Configured", new EmptyConfigFileCredentials()));
            Assert.AreEqual("Configuation file path should be set", exception.Message);
            // Closing the storage form with its path box left empty gives the second exception.
            StandIn.WhenOpened<FileStorageForm>(form => form.Close());
            exception = Assert.ThrowsException<SqlCredentialException>(() =>
                new DataSetToDataBaseMapper(StandIn.Server, "Stored", new StorageFileCredentials()));
            Assert.AreEqual("File storage path should set", exception.Message);
        }

        /// <summary>
        /// Kept static and parameterless so it can serve as the DoCallBack target in the second
        /// domain.
        /// </summary>
        private static void MapWithConfigFileCredentials()
        {
            Assert.IsTrue(new DataSetToDataBaseMapper(StandIn.Server, "Configured", new ConfigFileCredentials()).GenerateFrom(new DataSet1()));
        }

        /// <summary>
        /// Registers the form handler first, because constructing the mapper is what shows
        /// PromptForm.
        /// </summary>
        private static DataSetToDataBaseMapper Prompted(string user, string password)
        {
            StandIn.WhenOpened<PromptForm>(form =>
            {
                form.Controls["txtUser"].Text = user;
                form.Controls["txtPassword"].Text = password;
                ((Button)form.Controls["btnCredentials"]).PerformClick();
            });
            return new DataSetToDataBaseMapper(StandIn.Server, "Prompted", new PromptCredentials());
        }
    }
}
